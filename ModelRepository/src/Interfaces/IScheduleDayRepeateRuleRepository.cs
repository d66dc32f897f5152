/*
 * Extends the generic ScheduleDayRepeateRule repository with listing, returned as a List, and bulk
 * deletion by schedule day Id.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IScheduleDayRepeateRuleRepository : IRepository<ScheduleDayRepeateRule, Guid>
    {
        List<ScheduleDayRepeateRule> GetAllByScheduleDayId(Guid scheduleDayId);
        void DeleteAllByScheduleDayId(Guid scheduleDayId);
    }
}
