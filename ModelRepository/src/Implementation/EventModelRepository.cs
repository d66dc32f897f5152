/*
 * Wraps the EventModel set of the shared MSModelContainer context, staging adds, merges and
 * deletes that take effect only when the caller saves the context. Update merges a detached copy
 * into the tracked instance, and the two query methods return materialized lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class EventModelRepository : IEventModelRepository
    {
        private readonly MSModelContainer _dbContext;

        public EventModelRepository(MSModelContainer dbContext)
        {
            this._dbContext = dbContext;
        }

        public EventModel Get(Guid id)
        {
            return _dbContext.EventModel.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Always adds and never checks whether a row with this Id already exists.
        /// </summary>
        public void Save(EventModel entity)
        {
            _dbContext.EventModel.AddObject(entity);
        }

        public void Update(EventModel entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // Single throws if no row or more than one row has this Id. After re-attaching,
            // ApplyCurrentValues copies entity's scalar values onto this tracked instance and
            // marks it modified.
            var result = _dbContext.EventModel.Single(c => c.Id == entity.Id);
            _dbContext.EventModel.Detach(result);
            _dbContext.EventModel.Attach(result);
            _dbContext.EventModel.ApplyCurrentValues(entity);
        }

        public void Delete(EventModel entity)
        {
            _dbContext.EventModel.DeleteObject(entity);
        }
        public IEnumerable<string> GetDistinctMarkId()
        {
                return _dbContext.EventModel.Select(it => it.MarkId).Distinct().ToList();
        }
        public List<EventModel> GetRangeByDate(DateTime from, DateTime by, Guid facilityId)
        {
            // Both bounds are inclusive, so an event whose RecTime equals from or by is returned,
            // but only for the given facility.
            return _dbContext.EventModel.Where(it => it.FacilityId == facilityId && (it.RecTime >= from && it.RecTime <= by)).ToList();
        }
    }
}
