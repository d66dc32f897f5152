/*
 * Reads and writes PointDictionary entries through an Entity Framework object context. Save and
 * Update match entries by MarkId, while Get matches by Id. Save and Delete only change the
 * context, so nothing is written until its SaveChanges runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class PointDictionaryRepository : IPointDictionaryRepsitory
    {
        private readonly MSModelContainer _dbContext;

        public PointDictionaryRepository(MSModelContainer dbContext)
        {
            _dbContext = dbContext;
        }

        public PointDictionary Get(Guid id) => _dbContext.PointDictionary.FirstOrDefault(x => x.Id == id);

        public void Save(PointDictionary entity)
        {
            if (_dbContext.PointDictionary.Any(it => it.MarkId == entity.MarkId))
                Update(entity);
            else
                _dbContext.PointDictionary.AddObject(entity);
        }

        private void Update(PointDictionary entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            _dbContext.PointDictionary.Detach(_dbContext.PointDictionary.Single(c => c.MarkId == entity.MarkId));
            _dbContext.PointDictionary.Attach(_dbContext.PointDictionary.Single(c => c.MarkId == entity.MarkId));
            _dbContext.PointDictionary.ApplyCurrentValues(entity);
        }

        public void Delete(PointDictionary entity) => _dbContext.PointDictionary.DeleteObject(entity);

        /// <summary>
        /// Returns the object set itself, so each enumeration queries the database again.
        /// </summary>
        public IEnumerable<PointDictionary> GetAll() => _dbContext.PointDictionary;

        /// <summary>
        /// Because GetAll is typed as IEnumerable, First filters every fetched row in memory and
        /// throws if no entry has this MarkId.
        /// </summary>
        public string GetPointName(string markId) => GetAll().First(it => it.MarkId == markId).PointName;
    }
}
