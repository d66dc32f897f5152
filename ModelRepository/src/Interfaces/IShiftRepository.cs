/*
 * Extends the generic Shift repository with per-facility listing and deletion of all shifts of one
 * facility.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IShiftRepository : IRepository<Shift,Guid>
    {
        void DeleteByFacilityId(Guid facilityId);
        IEnumerable<Shift> GetAllByFacility(Guid facilityId);
    }
}
