/*
 * Generic Guid-keyed repository contract for StationInfo, extended with a listing of all stations.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IStationInfoRepository : IRepository<StationInfo, Guid>
    {
        IEnumerable<StationInfo> GetAll();
    }
}
