/*
 * Extends the generic PointInfo repository with full and per-facility listings, and deletion of
 * all points of one facility.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IPointInfoRepository : IRepository<PointInfo,Guid>
    {
        IEnumerable<PointInfo> GetAll();
        IEnumerable<PointInfo> GetAllByFacilityId(Guid id);
        void DeleteByFacilityId(Guid facilityId);
    }
}
