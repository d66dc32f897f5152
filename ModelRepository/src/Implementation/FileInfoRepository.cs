using System;
using System.Collections.Generic;
using MSCompactDBModel;
using Model.Repository.Interfaces;
using System.Linq;

namespace Model.Repository.Implementation
{
    public class FileInfoRepository : IFileInfoRepository
    {
        private readonly MSModelContainer _dbContext;

        public FileInfoRepository(MSModelContainer dbContext)
        {
            _dbContext = dbContext;
        }

        public FileInfo Get(Guid id) => _dbContext.FileInfo.FirstOrDefault(x => x.Id == id);

        public void Save(FileInfo entity)
        {
            // Checked against the store by Id. Nothing is written until the context saves.
            if (_dbContext.FileInfo.Any(it => it.Id == entity.Id))
                Update(entity);
            else
                _dbContext.FileInfo.AddObject(entity);
        }

        private void Update(FileInfo entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            _dbContext.FileInfo.Detach(_dbContext.FileInfo.Single(c => c.Id == entity.Id));
            _dbContext.FileInfo.Attach(_dbContext.FileInfo.Single(c => c.Id == entity.Id));
            // Copies the entity's values onto the attached instance with the same key, marking
            // changed fields modified.
            _dbContext.FileInfo.ApplyCurrentValues(entity);
        }

        public void Delete(FileInfo entity) => _dbContext.FileInfo.DeleteObject(entity);

        /// <summary>
        /// Read anew from the open file, so rows saved since it was opened are listed too.
        /// </summary>
        public IEnumerable<FileInfo> GetAll()
        {
            // Each call reloads all four tables and replaces every static list, so lists held from
            // earlier calls go stale.
            DataAccessManager.Initialize(DataAccessManager.FilePath);
            return DataAccessManager.FileInfos;
        }
    }
}
