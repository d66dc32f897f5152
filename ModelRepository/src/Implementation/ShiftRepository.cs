/*
 * Stores and reads Shift rows through an MSModelContainer context, staging adds, updates and
 * deletions without calling SaveChanges. Save chooses between adding and updating by checking for
 * a row with the entity's Id. Here Update is public and can be called directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Repository.Interfaces;
using MSCompactDBModel;

namespace Model.Repository.Implementation
{
    public class ShiftRepository : IShiftRepository
    {
        private readonly MSModelContainer _dbContext;

        public ShiftRepository(MSModelContainer dbContext)
        {

            _dbContext = dbContext;
        }

        public Shift Get(Guid id)
        {
            return _dbContext.Shift.FirstOrDefault(x => x.Id == id);
        }

        public void Save(Shift entity)
        {
            if (_dbContext.Shift.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.Shift.AddObject(entity);
            }
        }

        /// <summary>
        /// Called with an Id that has no row, Single throws.
        /// </summary>
        public void Update(Shift entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // The tracked copy is detached and loaded again, so ApplyCurrentValues has a tracked
            // instance with the same key to copy the detached entity's values onto.
            _dbContext.Shift.Detach(_dbContext.Shift.Single(c => c.Id == entity.Id));
            _dbContext.Shift.Attach(_dbContext.Shift.Single(c => c.Id == entity.Id));
            _dbContext.Shift.ApplyCurrentValues(entity);
        }

        public void Delete(Shift entity)
        {
            // The row is found again by Id, so a copy the context doesn't track still works, and a
            // missing Id does nothing.
            var toDel = _dbContext.Shift.FirstOrDefault(it => it.Id == entity.Id);
            if (toDel != null)
            {
                _dbContext.Shift.DeleteObject(toDel);
            }
        }

        public IEnumerable<Shift> GetAllByFacility(Guid facilityId)
        {
            return _dbContext.Shift.Where(it => it.FacilityId==facilityId).ToList();
        }

        public void DeleteByFacilityId(Guid facilityId)
        {
            // The list is built before the loop, so Delete runs only after the query has been
            // read.
            var shifts = _dbContext.Shift.Where(it => it.FacilityId == facilityId).ToList();
            foreach (var s in shifts)
            {
                Delete(s);
            }
        }
    }
}
