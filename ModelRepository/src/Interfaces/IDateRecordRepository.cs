/*
 * Extends the generic Guid-keyed repository for DateRecord with listing and bulk deletion by
 * RepeateRule Id.
 */
using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace Model.Repository.Interfaces
{
    public interface IDateRecordRepository : IRepository<DateRecord, Guid>
    {
        IEnumerable<DateRecord> GetAllByRepeateRuleId(Guid repeateRuleId);
        void DeleteAllByRepeateRule(Guid repeateRuleId);
    }
}
