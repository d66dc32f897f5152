/*
 * Reads and writes Facility entities through an Entity Framework object context passed to the
 * constructor. Save chooses between update and insert by checking whether a row with the same Id
 * exists, then commits at once. Delete only marks the entity, so the row is removed on the
 * context's next SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class FacilityRepository : IFacilityRepository
    {
        private readonly MSModelContainer _dbContext;

        public FacilityRepository(MSModelContainer dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns null when no facility has this id.
        /// </summary>
        public Facility Get(Guid id) => _dbContext.Facility.FirstOrDefault(x => x.Id == id);

        public void Save(Facility entity)
        {
            if (_dbContext.Facility.Any(it => it.Id == entity.Id))
                Update(entity);
            else
                _dbContext.Facility.AddObject(entity);

            _dbContext.SaveChanges();
        }

        /// <summary>
        /// For a detached entity, the tracked copy is detached and a fresh copy is loaded and
        /// attached. ApplyCurrentValues then copies the entity's scalar values onto that copy.
        /// Single throws if the id matches no row.
        /// </summary>
        private void Update(Facility entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            _dbContext.Facility.Detach(_dbContext.Facility.Single(c => c.Id == entity.Id));
            _dbContext.Facility.Attach(_dbContext.Facility.Single(c => c.Id == entity.Id));
            _dbContext.Facility.ApplyCurrentValues(entity);
        }

        public void Delete(Facility entity) => _dbContext.Facility.DeleteObject(entity);

        /// <summary>
        /// Eagerly loads each facility's schedule days with their rules, shifts, points and
        /// schedules, so no further queries are needed to reach them.
        /// </summary>
        public IEnumerable<Facility> GetAll() =>
            _dbContext.Facility.Include("ScheduleDay.ScheduleInScheduleDay.Schedule.SchedulePoint")
                .Include("ScheduleDay.RepeateRule")
                .Include("ScheduleDay.ScheduleDayRepeateRule")
                .Include("ScheduleDay.ShiftInScheduleDay")
                .Include("ScheduleDay.PointInScheduleDay")
                .Include("ScheduleDay.ScheduleInScheduleDay").ToList();

        /// <summary>
        /// Only the schedule path is loaded eagerly here.
        /// </summary>
        public IEnumerable<Facility> GetAllByStationInfoId(Guid stationInfoId) =>
            _dbContext.Facility.Include("ScheduleDay.ScheduleInScheduleDay.Schedule.SchedulePoint")
                .Where(it => it.StationInfoId == stationInfoId).ToList();
    }
}
