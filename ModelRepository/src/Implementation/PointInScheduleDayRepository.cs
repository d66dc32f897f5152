/*
 * Manages PointInScheduleDay rows through the shared MSModelContainer context, staging changes
 * until the caller saves it. Save checks the store for the Id, routes existing rows to Update and
 * new ones to AddObject. Update merges a detached copy into the tracked instance. Delete removes a
 * row found by Id, and DeleteAllByScheduleDayId removes rows found by ScheduleDayId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class PointInScheduleDayRepository : IPointInScheduleDayRepository
    {
        private readonly MSModelContainer _dbContext;
        public PointInScheduleDayRepository(MSModelContainer dbContext)
        {
            this._dbContext = dbContext;
        }

        public PointInScheduleDay Get(Guid id)
        {
            return _dbContext.PointInScheduleDay.FirstOrDefault(x => x.Id == id);
        }

        public void Save(PointInScheduleDay entity)
        {
            if (_dbContext.PointInScheduleDay.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.PointInScheduleDay.AddObject(entity);
            }
        }

        public void Update(PointInScheduleDay entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // Both Single calls look up the same Id, and each throws if no row or several rows
            // match. ApplyCurrentValues then copies entity's scalar values onto the attached
            // instance.
            _dbContext.PointInScheduleDay.Detach(_dbContext.PointInScheduleDay.Single(c => c.Id == entity.Id));
            _dbContext.PointInScheduleDay.Attach(_dbContext.PointInScheduleDay.Single(c => c.Id == entity.Id));
            _dbContext.PointInScheduleDay.ApplyCurrentValues(entity);
        }

        public void Delete(PointInScheduleDay entity)
        {
            // Looking the row up by Id lets a caller pass a copy that this context does not track;
            // an unknown Id is ignored without error.
            var deleted = _dbContext.PointInScheduleDay.FirstOrDefault(it => it.Id == entity.Id);
            if (deleted != null)
                _dbContext.PointInScheduleDay.DeleteObject(deleted);
        }

        public void DeleteAllByScheduleDayId(Guid id)
        {
            // Each matching row is marked deleted; nothing leaves the store until the context is
            // saved.
            var rem = _dbContext.PointInScheduleDay.Where(it => it.ScheduleDayId == id);
            foreach (var e in rem)
            {
                _dbContext.PointInScheduleDay.DeleteObject(e);
            }
        }

        public IEnumerable<PointInScheduleDay> GetAll()
        {
            // Returns the set itself rather than a list, so each enumeration runs a fresh query
            // against the store.
            return _dbContext.PointInScheduleDay;
        }
    }
}
