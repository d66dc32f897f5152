/*
 * Extends the generic ScheduleInShift repository with a full listing and deletion of all entries
 * for one shift Id.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IScheduleInShiftRepository : IRepository<ScheduleInShift,Guid>
    {
        IEnumerable<ScheduleInShift> GetAll();
        void DeleteAllByShiftId(Guid id);
    }
}
