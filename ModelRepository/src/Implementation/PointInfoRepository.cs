/*
 * Stores and reads PointInfo rows through an MSModelContainer context. No method here calls
 * SaveChanges, so Save and Delete only stage changes in the context. Save adds the entity or
 * updates it, depending on whether a row with its Id already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Repository.Interfaces;
using MSCompactDBModel;

namespace Model.Repository.Implementation
{
    public class PointInfoRepository : IPointInfoRepository
    {
        private readonly MSModelContainer _dbContext;

        public PointInfoRepository(MSModelContainer dbContext)
        {

            _dbContext = dbContext;
        }

        public PointInfo Get(Guid id)
        {
            return _dbContext.PointInfo.FirstOrDefault(x => x.Id == id);
        }

        public void Save(PointInfo entity)
        {
            if (_dbContext.PointInfo.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.PointInfo.AddObject(entity);
            }
        }

        private void Update(PointInfo entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // For a detached entity, the tracked copy with the same Id is detached and then loaded
            // again, so that ApplyCurrentValues below has a tracked instance to copy the entity's
            // scalar values onto.
            _dbContext.PointInfo.Detach(_dbContext.PointInfo.Single(c => c.Id == entity.Id));
            _dbContext.PointInfo.Attach(_dbContext.PointInfo.Single(c => c.Id == entity.Id));

            _dbContext.PointInfo.ApplyCurrentValues(entity);
        }

        public void Delete(PointInfo entity)
        {

            // The row is found again by Id, so an untracked copy can be passed in, and an Id with
            // no row is ignored.
            var toDel = _dbContext.PointInfo.FirstOrDefault(it => it.Id == entity.Id);
            if (toDel != null)
            {
                _dbContext.PointInfo.DeleteObject(toDel);
            }
        }

        public IEnumerable<PointInfo> GetAll()
        {
            // Returns the set itself, so the query runs again each time the result is enumerated.
            return _dbContext.PointInfo;
        }

        public IEnumerable<PointInfo> GetAllByFacilityId(Guid id)
        {
            return _dbContext.PointInfo.Where(it => it.FacilityId == id).ToList();
        }

        public void DeleteByFacilityId(Guid facilityId)
        {
            // The list is built before the loop, so deletions don't run while the query is still
            // being read.
            var ps = _dbContext.PointInfo.Where(it => it.FacilityId == facilityId).ToList();
            foreach (var p in ps)
            {
                Delete(p);
            }
        }
    }
}
