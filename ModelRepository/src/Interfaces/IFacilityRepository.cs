/*
 * Extends the generic Guid-keyed Facility repository with listing of all facilities, or of one
 * StationInfo's.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IFacilityRepository : IRepository<Facility,Guid>
    {
        IEnumerable<Facility> GetAll();
        IEnumerable<Facility> GetAllByStationInfoId(Guid stationInfoId);
    }
}
