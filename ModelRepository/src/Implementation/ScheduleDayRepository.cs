/*
 * Stores and reads ScheduleDay rows through an MSModelContainer context, staging adds, updates and
 * deletions without calling SaveChanges. Save picks add or update by whether a row with the
 * entity's Id exists. GetAllByFacility returns days with their related data already loaded, and
 * DeleteByFacilityId removes every day of a facility one at a time through Delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Repository.Interfaces;
using MSCompactDBModel;

namespace Model.Repository.Implementation
{
    public class ScheduleDayRepository : IScheduleDayRepository
    {
        private readonly MSModelContainer _dbContext;

        public ScheduleDayRepository(MSModelContainer dbContext)
        {

            _dbContext = dbContext;
        }

        public ScheduleDay Get(Guid id)
        {
            return _dbContext.ScheduleDay.FirstOrDefault(x => x.Id == id);
        }

        public void Save(ScheduleDay entity)
        {
            if (_dbContext.ScheduleDay.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.ScheduleDay.AddObject(entity);
            }
        }
        private void Update(ScheduleDay entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // For a detached entity, the tracked copy is swapped for a freshly loaded one, so
            // ApplyCurrentValues can copy the entity's scalar values onto it by key.
            _dbContext.ScheduleDay.Detach(_dbContext.ScheduleDay.Single(c => c.Id == entity.Id));
            _dbContext.ScheduleDay.Attach(_dbContext.ScheduleDay.Single(c => c.Id == entity.Id));
            _dbContext.ScheduleDay.ApplyCurrentValues(entity);
        }

        public void Delete(ScheduleDay entity)
        {
            // Looking the row up by Id accepts untracked copies and ignores Ids with no row.
            var toDel = _dbContext.ScheduleDay.FirstOrDefault(it => it.Id == entity.Id);
            if (toDel != null)
            {
                _dbContext.ScheduleDay.DeleteObject(toDel);
            }
        }

        public IEnumerable<ScheduleDay> GetAllByFacility(Guid facilityId)
        {
            // Eager-loads the facility, points, repeat rules, schedules with their schedule
            // points, and shifts, so callers can use these navigations on the returned list
            // without further loading.
            return
                _dbContext.ScheduleDay.Include("Facility").Include("PointInScheduleDay").Include("RepeateRule").Include(
                    "ScheduleDayRepeateRule").Include("ScheduleInScheduleDay").Include(
                        "ScheduleInScheduleDay.Schedule.SchedulePoint").Include("ShiftInScheduleDay").Where(
                            it => it.FacilityId == facilityId).ToList();
        }
        public void DeleteByFacilityId(Guid facilityId)
        {
            // The list is built first, so each Delete runs after the query has been read
            // completely.
            var sds = _dbContext.ScheduleDay.Where(it => it.FacilityId == facilityId).ToList();
            foreach (var sd in sds)
            {
                Delete(sd);
            }
        }
    }
}
