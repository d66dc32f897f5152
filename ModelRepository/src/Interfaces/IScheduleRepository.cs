/*
 * Extends the generic Schedule repository with an explicit Update plus per-facility listing and
 * deletion, all keyed by Guid.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IScheduleRepository : IRepository<Schedule, Guid>
    {
        void Update(Schedule entity);
        IEnumerable<Schedule> GetAllByFacility(Guid facilityId);
        void DeleteByFacilityId(Guid facilityId);
    }
}
