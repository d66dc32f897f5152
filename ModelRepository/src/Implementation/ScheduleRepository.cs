/*
 * Manages Schedule rows through the shared MSModelContainer context, staging changes until the
 * caller saves it. Save routes existing Ids to Update and new ones to AddObject. Delete finds the
 * row by Id before removing it, and DeleteByFacilityId relies on this for each schedule of a
 * facility. GetAllByFacility returns schedules with their SchedulePoint navigation loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class ScheduleRepository : IScheduleRepository
    {
        private readonly MSModelContainer _dbContext;
        public ScheduleRepository(MSModelContainer dbContext)
        {
            this._dbContext = dbContext;
        }

        public Schedule Get(Guid id)
        {
            return _dbContext.Schedule.FirstOrDefault(x => x.Id == id);
        }

        public void Save(Schedule entity)
        {
            if(_dbContext.Schedule.Any(it=>it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.Schedule.AddObject(entity);
            }
        }

        public void Update(Schedule entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // Single throws when the Id matches no row or several. ApplyCurrentValues then copies
            // entity's scalar values onto the re-attached instance.
            _dbContext.Schedule.Detach(_dbContext.Schedule.Single(c => c.Id == entity.Id));
            _dbContext.Schedule.Attach(_dbContext.Schedule.Single(c => c.Id == entity.Id));
            _dbContext.Schedule.ApplyCurrentValues(entity);
        }

        public void Delete(Schedule entity)
        {
            var deleted= _dbContext.Schedule.FirstOrDefault(it => it.Id == entity.Id);
            // A missing row is skipped without error, so deleting a schedule that is already gone
            // does nothing.
            if(deleted!=null)
                _dbContext.Schedule.DeleteObject(deleted);
        }

        public IEnumerable<Schedule> GetAllByFacility(Guid facilityId)
        {
            // Include loads each schedule's SchedulePoint data in the same query, and ToList runs
            // it at once.
            return _dbContext.Schedule.Include("SchedulePoint").Where(it => it.FacilityId == facilityId).ToList();
        }

        public void DeleteByFacilityId(Guid facilityId)
        {
            // ToList fixes the list of schedules before Delete is called for each one.
            var rems = _dbContext.Schedule.Where(it => it.FacilityId == facilityId).ToList();
            foreach(var it in rems)
            {
                Delete(it);
            }
        }
    }
}
