/*
 * Stores and reads StationInfo rows through an MSModelContainer context. Save picks add or update
 * by whether a row with the entity's Id exists, while Delete only marks the entity, and that stays
 * pending until something calls SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Repository.Interfaces;
using MSCompactDBModel;

namespace Model.Repository.Implementation
{
    /// <summary>
    /// Save commits immediately.
    /// </summary>
    public class StationInfoRepository : IStationInfoRepository
    {
        private readonly MSModelContainer _dbContext;

        public StationInfoRepository(MSModelContainer dbContext)
        {

            _dbContext = dbContext;
        }

        public StationInfo Get(Guid id)
        {
            return _dbContext.StationInfo.FirstOrDefault(x => x.Id == id);
        }

        public void Save(StationInfo entity)
        {
            if (_dbContext.StationInfo.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.StationInfo.AddObject(entity);
            }
            _dbContext.SaveChanges();
        }

        private void Update(StationInfo entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // For a detached entity, the tracked copy is detached and loaded again, so
            // ApplyCurrentValues can copy the entity's values onto a tracked instance with the
            // same key.
            _dbContext.StationInfo.Detach(_dbContext.StationInfo.Single(c => c.Id == entity.Id));
            _dbContext.StationInfo.Attach(_dbContext.StationInfo.Single(c => c.Id == entity.Id));
            _dbContext.StationInfo.ApplyCurrentValues(entity);
        }

        public void Delete(StationInfo entity)
        {

            // No lookup by Id is made, so the entity must be tracked by this context, and unlike
            // Save, nothing is committed here.
            _dbContext.StationInfo.DeleteObject(entity);
        }

        public IEnumerable<StationInfo> GetAll()
        {
            // The list is built here, so the query runs once.
            return _dbContext.StationInfo.ToList();
        }
    }
}
