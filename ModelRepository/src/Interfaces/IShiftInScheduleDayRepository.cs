/*
 * Extends the generic ShiftInScheduleDay repository with a full listing and bulk deletion by
 * schedule day Id.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IShiftInScheduleDayRepository : IRepository<ShiftInScheduleDay, Guid>
    {
        IEnumerable<ShiftInScheduleDay> GetAll();
        void DeleteAllByScheduleDayId(Guid id);
    }
}
