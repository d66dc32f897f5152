/*
 * Extends the generic EventModel repository with distinct mark ids, a date-range query for one
 * facility, and an explicit Update.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IEventModelRepository : IRepository<EventModel, Guid>
    {
        IEnumerable<string> GetDistinctMarkId();
        List<EventModel> GetRangeByDate(DateTime @from, DateTime @by, Guid facilityId);
        void Update(EventModel entity);
    }
}
