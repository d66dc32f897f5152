/*
 * Adds bulk deletion by schedule day Id to the generic PointInScheduleDay repository.
 */
using System;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IPointInScheduleDayRepository : IRepository<PointInScheduleDay, Guid>
    {
        void DeleteAllByScheduleDayId(Guid id);
    }
}
