/*
 * Extends the generic ScheduleDay repository with per-facility listing and deletion of every
 * schedule day of one facility.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IScheduleDayRepository : IRepository<ScheduleDay,Guid>
    {
        void DeleteByFacilityId(Guid facilityId);
        IEnumerable<ScheduleDay> GetAllByFacility(Guid facilityId);
    }
}
