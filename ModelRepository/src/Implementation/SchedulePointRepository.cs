/*
 * Manages SchedulePoint rows through the shared MSModelContainer context. Adds, merges and deletes
 * are staged and persist only when the caller saves the context. Save picks Update or AddObject by
 * whether the Id already exists, and Update copies a detached entity's values onto the tracked
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class SchedulePointRepository : ISchedulePointRepository
    {
        private readonly MSModelContainer _dbContext;
        public SchedulePointRepository(MSModelContainer dbContext)
        {
            this._dbContext = dbContext;
        }

        public SchedulePoint Get(Guid id)
        {
            return _dbContext.SchedulePoint.FirstOrDefault(x => x.Id == id);
        }

        public void Save(SchedulePoint entity)
        {
            if (_dbContext.SchedulePoint.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.SchedulePoint.AddObject(entity);
            }
        }

        public void Update(SchedulePoint entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // Single throws if the Id matches no row or more than one. After re-attaching,
            // ApplyCurrentValues copies entity's scalar values and marks the instance modified.
            _dbContext.SchedulePoint.Detach(_dbContext.SchedulePoint.Single(c => c.Id == entity.Id));
            _dbContext.SchedulePoint.Attach(_dbContext.SchedulePoint.Single(c => c.Id == entity.Id));
            _dbContext.SchedulePoint.ApplyCurrentValues(entity);
        }

        public void Delete(SchedulePoint entity)
        {
            // Finding the row by Id means a detached copy can be passed; when no row has the Id,
            // nothing happens.
            var deleted = _dbContext.SchedulePoint.FirstOrDefault(it => it.Id == entity.Id);
            if (deleted != null)
                _dbContext.SchedulePoint.DeleteObject(deleted);
        }

        public IEnumerable<SchedulePoint> GetAll()
        {
            // The set is returned unmaterialized, so enumerating it queries the store each time.
            return _dbContext.SchedulePoint;
        }
    }
}
