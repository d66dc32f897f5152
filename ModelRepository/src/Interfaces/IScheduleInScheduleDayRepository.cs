/*
 * Adds bulk deletion by schedule day Id to the generic ScheduleInScheduleDay repository contract.
 */
using System;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IScheduleInScheduleDayRepository : IRepository<ScheduleInScheduleDay,Guid>
    {
        void DeleteAllByScheduleDayId(Guid id);
    }
}
