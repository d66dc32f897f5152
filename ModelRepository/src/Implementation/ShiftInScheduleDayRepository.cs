/*
 * Manages ShiftInScheduleDay rows through the shared MSModelContainer context; changes are staged
 * and persist when the caller saves the context. Save is the only caller of the private Update,
 * choosing it when the Id already exists and AddObject otherwise. Rows can be removed singly or by
 * schedule day, and GetAll returns every row with its Shift and ScheduleDay loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class ShiftInScheduleDayRepository : IShiftInScheduleDayRepository
    {
        private readonly MSModelContainer _dbContext;

        public ShiftInScheduleDayRepository(MSModelContainer dbContext)
        {
            this._dbContext = dbContext;
        }

        public ShiftInScheduleDay Get(Guid id)
        {
            return _dbContext.ShiftInScheduleDay.FirstOrDefault(x => x.Id == id);
        }

        public void Save(ShiftInScheduleDay entity)
        {
            if (_dbContext.ShiftInScheduleDay.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.ShiftInScheduleDay.AddObject(entity);
            }
        }

        public void Delete(ShiftInScheduleDay entity)
        {
            // This passes entity straight to DeleteObject without a lookup by Id, so it must be an
            // instance attached to this context.
            _dbContext.ShiftInScheduleDay.DeleteObject(entity);
        }

        public void DeleteAllByScheduleDayId(Guid id)
        {
            // Each matching row is marked deleted; nothing is removed from the store until the
            // context is saved.
            var rem = _dbContext.ShiftInScheduleDay.Where(it => it.SheduleDayId == id);
            foreach(var e in rem)
            {
                _dbContext.ShiftInScheduleDay.DeleteObject(e);
            }
        }

        public IEnumerable<ShiftInScheduleDay> GetAll()
        {
            // Both Include calls load the related Shift and ScheduleDay in one query, and ToList
            // runs it at once.
            return _dbContext.ShiftInScheduleDay.Include("Shift").Include("ScheduleDay").ToList();
        }

        private void Update(ShiftInScheduleDay entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // Single throws if no row or several rows share the Id. ApplyCurrentValues then copies
            // entity's scalar values onto this tracked instance and marks it modified.
            var e = _dbContext.ShiftInScheduleDay.Single(c => c.Id == entity.Id);
            _dbContext.ShiftInScheduleDay.Detach(e);
            _dbContext.ShiftInScheduleDay.Attach(e);
            _dbContext.ShiftInScheduleDay.ApplyCurrentValues(entity);
        }
        
    }
}
