/*
 * Generic Guid-keyed repository contract for SchedulePoint, extended with a full listing.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface ISchedulePointRepository : IRepository<SchedulePoint,Guid>
    {
        IEnumerable<SchedulePoint> GetAll();
    }
}
