/*
 * Stores and reads RepeateRule rows through an MSModelContainer context, staging adds, updates and
 * deletions without calling SaveChanges. Save picks add or update by checking for an existing row
 * with the same Id. The remaining queries and deletions filter on ScheduleDayId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Repository.Interfaces;
using MSCompactDBModel;

namespace Model.Repository.Implementation
{
    public class RepeateRuleRepository : IRepeateRuleRepository
    {
        private readonly MSModelContainer _dbContext;

        public RepeateRuleRepository(MSModelContainer dbContext)
        {

            _dbContext = dbContext;
        }

        public RepeateRule Get(Guid id)
        {
            return _dbContext.RepeateRule.FirstOrDefault(x => x.Id == id);
        }

        public void Save(RepeateRule entity)
        {
            if (_dbContext.RepeateRule.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.RepeateRule.AddObject(entity);
            }
        }

        private void Update(RepeateRule entity)
        {
            // A tracked instance already holds its changes; detaching it would lose them.
            if (entity.EntityState != System.Data.EntityState.Detached) return;
            // The tracked copy is detached and loaded again, so ApplyCurrentValues can copy the
            // detached entity's values onto a tracked instance with the same key.
            _dbContext.RepeateRule.Detach(_dbContext.RepeateRule.Single(c => c.Id == entity.Id));
            _dbContext.RepeateRule.Attach(_dbContext.RepeateRule.Single(c => c.Id == entity.Id));
            _dbContext.RepeateRule.ApplyCurrentValues(entity);
        }

        public void Delete(RepeateRule entity)
        {
            // Unlike the other repositories, this skips the lookup by Id, so the argument must be
            // an entity this context tracks, as those from DeleteByScheduleDayId are.
            _dbContext.RepeateRule.DeleteObject(entity);
        }
        public void DeleteByScheduleDayId(Guid id)
        {
            var rs = _dbContext.RepeateRule.Where(it => it.ScheduleDayId == id).ToList();
            foreach(var r in rs)
            {
                Delete(r);
            }
        }

        public IEnumerable<RepeateRule> GetAllByScheduleDayId(Guid scheduleDayId)
        {
            // Rules with a null ScheduleDayId are returned too, alongside those of the given day.
            return _dbContext.RepeateRule.Where(it => it.ScheduleDayId == scheduleDayId
                                                      || it.ScheduleDayId == null).ToList();
        }
    }
}
