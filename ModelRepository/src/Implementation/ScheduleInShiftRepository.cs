/*
 * Stages ScheduleInShift changes in an Entity Framework context that the caller supplies; nothing
 * here saves it. Save inserts the entity or, when its Id is already in the database, updates it.
 * Update uses the detach, reload and copy pattern of ScheduleInScheduleDayRepository. GetAll loads
 * each entry together with its Schedule and Shift.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq.Expressions;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class ScheduleInShiftRepository : IScheduleInShiftRepository
    {
        private readonly MSModelContainer _dbContext;

        public ScheduleInShiftRepository(MSModelContainer dbContext)
        {
            _dbContext = dbContext;
        }

        public ScheduleInShift Get(Guid id)
        {
            return _dbContext.ScheduleInShift.FirstOrDefault(x => x.Id == id);
        }

        public void Save(ScheduleInShift entity)
        {
            if (_dbContext.ScheduleInShift.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.ScheduleInShift.AddObject(entity);
            }
        }

        public void Delete(ScheduleInShift entity)
        {

            // The passed instance is deleted directly, with no lookup by Id, so it must already be
            // tracked by this context or DeleteObject throws.
            _dbContext.ScheduleInShift.DeleteObject(entity);
        }

        public void DeleteAllByShiftId(Guid id)
        {
            // Every entry with this shift Id is marked deleted; nothing is removed until the
            // context is saved.
            var scheduleInShifts = _dbContext.ScheduleInShift.Where(it => it.ShiftId == id);
            foreach (var scheduleInShift in scheduleInShifts)
            {
                _dbContext.ScheduleInShift.DeleteObject(scheduleInShift);
            }
        }

        public IEnumerable<ScheduleInShift> GetAll()
        {
            // Include loads the related Schedule and Shift in the same query, so both are filled
            // once the results are enumerated.
            return _dbContext.ScheduleInShift.Include("Schedule").Include("Shift");
        }



        private void Update(ScheduleInShift entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;

            // The first Single returns the tracked instance. Detaching it lets the second Single
            // load a fresh tracked copy, and ApplyCurrentValues then copies the detached entity's
            // values onto that copy.
            _dbContext.ScheduleInShift.Detach(_dbContext.ScheduleInShift.Single(c => c.Id == entity.Id));
            _dbContext.ScheduleInShift.Attach(_dbContext.ScheduleInShift.Single(c => c.Id == entity.Id));
            _dbContext.ScheduleInShift.ApplyCurrentValues(entity);
        }

    }
}
