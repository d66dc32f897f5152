/*
 * Extends the generic RepeateRule repository with listing and deleting the rules tied to one
 * schedule day Id.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IRepeateRuleRepository : IRepository<RepeateRule, Guid>
    {
        IEnumerable<RepeateRule> GetAllByScheduleDayId(Guid scheduleDayId);
        void DeleteByScheduleDayId(Guid id);
    }
}
