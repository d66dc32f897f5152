/*
 * Stages ScheduleInScheduleDay inserts, updates and deletes in an Entity Framework context that
 * the caller supplies and must save. Save checks the database for the Id and sends rows that
 * already exist to Update. Update acts only on detached entities: it swaps the tracked copy for
 * one freshly loaded from the database and copies the detached values onto it. It also offers bulk
 * deletion by schedule day and an unfiltered listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class ScheduleInScheduleDayRepository : IScheduleInScheduleDayRepository
    {
        private readonly MSModelContainer _dbContext;
        public ScheduleInScheduleDayRepository(MSModelContainer dbContext)
        {
            _dbContext = dbContext;
        }

        public ScheduleInScheduleDay Get(Guid id)
        {
            return _dbContext.ScheduleInScheduleDay.FirstOrDefault(x => x.Id == id);
        }

        public void Save(ScheduleInScheduleDay entity)
        {
            if (_dbContext.ScheduleInScheduleDay.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.ScheduleInScheduleDay.AddObject(entity);
            }
        }

        /// <summary>
        /// Public, so callers can call it directly; if no row has the entity's Id, the Single calls
        /// throw.
        /// </summary>
        public void Update(ScheduleInScheduleDay entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;

            // The first Single returns the instance this context already tracks for the key.
            // Detaching it makes the next Single load a fresh copy from the database, and any
            // changes pending on the old instance are dropped.
            _dbContext.ScheduleInScheduleDay.Detach(_dbContext.ScheduleInScheduleDay.Single(c => c.Id == entity.Id));
            _dbContext.ScheduleInScheduleDay.Attach(_dbContext.ScheduleInScheduleDay.Single(c => c.Id == entity.Id));
            // Copies the detached entity's values onto the freshly loaded copy so they are written
            // when the context is saved.
            _dbContext.ScheduleInScheduleDay.ApplyCurrentValues(entity);
        }

        public void Delete(ScheduleInScheduleDay entity)
        {
            // Looks the row up by Id, so a detached copy can be deleted; a missing row is ignored.
            var scheduleInScheduleDay = _dbContext.ScheduleInScheduleDay.FirstOrDefault(it => it.Id == entity.Id);
            if (scheduleInScheduleDay != null) _dbContext.ScheduleInScheduleDay.DeleteObject(scheduleInScheduleDay);
        }

        public void DeleteAllByScheduleDayId(Guid id)
        {
            // Each matching entity is only marked deleted; the rows leave the database on the
            // caller's next save.
            var scheduleInScheduleDays = _dbContext.ScheduleInScheduleDay.Where(it => it.ScheduleDayId == id);
            foreach (var scheduleInScheduleDay in scheduleInScheduleDays)
            {
                _dbContext.ScheduleInScheduleDay.DeleteObject(scheduleInScheduleDay);
            }
        }

        public IEnumerable<ScheduleInScheduleDay> GetAll()
        {
            // Returns the entity set itself, so no query runs until the result is enumerated.
            return _dbContext.ScheduleInScheduleDay;
        }
    }
}
