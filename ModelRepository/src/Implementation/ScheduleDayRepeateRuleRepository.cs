/*
 * Keeps ScheduleDayRepeateRule rows in an Entity Framework object context that the caller
 * supplies, offering lookup, insert-or-update, delete and queries by schedule day Id. Every method
 * only stages changes in that shared context and none calls SaveChanges, so the caller must save
 * it afterwards. Save chooses between insert and update by checking the database for the entity's
 * Id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq.Expressions;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class ScheduleDayRepeateRuleRepository : IScheduleDayRepeateRuleRepository
    {
        /// <summary>
        /// Shared with the caller, so pending adds, updates and deletes made here stay in this
        /// context until it is saved.
        /// </summary>
        private readonly MSModelContainer _dbContext;

        public ScheduleDayRepeateRuleRepository(MSModelContainer dbContext)
        {
            _dbContext = dbContext;
        }

        public ScheduleDayRepeateRule Get(Guid id)
        {
            // Returns null when no row has that Id.
            return _dbContext.ScheduleDayRepeateRule.FirstOrDefault(x => x.Id == id);
        }

        public void Save(ScheduleDayRepeateRule entity)
        {
            // The check is a database query by Id, so only rows already saved count as existing;
            // anything else is added as a new object.
            if (_dbContext.ScheduleDayRepeateRule.Any(it => it.Id == entity.Id))
            {
                Update(entity);
            }
            else
            {
                _dbContext.ScheduleDayRepeateRule.AddObject(entity);
            }
        }

        private void Update(ScheduleDayRepeateRule entity)
        {
            // Single loads the stored row and throws if it is missing; Attach makes sure that row
            // is tracked so ApplyCurrentValues has a target with the same key.
            _dbContext.ScheduleDayRepeateRule.Attach(_dbContext.ScheduleDayRepeateRule.Single(c => c.Id == entity.Id));
            // Copies the passed entity's scalar values onto the tracked row, so they are written
            // on the next save.
            _dbContext.ScheduleDayRepeateRule.ApplyCurrentValues(entity);
        }

        public void Delete(ScheduleDayRepeateRule entity)
        {
            // Looks the row up by Id, so a detached copy can be deleted too; if no row exists,
            // nothing happens.
            var scheduleDayRepeateRule = _dbContext.ScheduleDayRepeateRule.FirstOrDefault(it => it.Id == entity.Id);
            if (scheduleDayRepeateRule != null) _dbContext.ScheduleDayRepeateRule.DeleteObject(scheduleDayRepeateRule);
        }

        public void DeleteAllByScheduleDayId(Guid scheduleDayId)
        {
            // ToList loads all matches first, so the deletes do not run while the query is still
            // being read.
            var scheduleDayRepeateRules = _dbContext.ScheduleDayRepeateRule.Where(it => it.ScheduleDayId == scheduleDayId).ToList();
            foreach (var scheduleDayRepeateRule in scheduleDayRepeateRules)
            {
                // Delete queries each rule again by Id before marking it deleted.
                Delete(scheduleDayRepeateRule);
            }
        }


        public List<ScheduleDayRepeateRule> GetAllByScheduleDayId(Guid scheduleDayId)
        {
            return _dbContext.ScheduleDayRepeateRule.Where(it => it.ScheduleDayId == scheduleDayId).ToList();
        }
    }
}
