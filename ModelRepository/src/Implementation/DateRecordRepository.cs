/*
 * Stages DateRecord reads and writes on the shared MSModelContainer context without saving. No
 * method here calls SaveChanges, so a caller must save the context to persist adds, edits and
 * deletes. Save either copies onto the tracked row or adds a new one, and the two repeat-rule
 * methods select rows by RepeateRuleId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository.Interfaces;

namespace Model.Repository.Implementation
{
    public class DateRecordRepository:IDateRecordRepository
    {
        private readonly MSModelContainer _dbContext;

        public DateRecordRepository(MSModelContainer dbContext)
        {
            this._dbContext = dbContext;
        }

        public DateRecord Get(Guid id)
        {
            return _dbContext.DateRecord.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// For an existing Id, Get returns the tracked row and only its Date is overwritten from
        /// entity; other changed properties on entity are not copied.
        /// </summary>
        public void Save(DateRecord entity)
        {
            if (_dbContext.DateRecord.Any(it => it.Id == entity.Id))
            {
                var e = Get(entity.Id);
                e.Date = entity.Date;
            }
            else
            {
                _dbContext.DateRecord.AddObject(entity);
            }
        }

        public void Delete(DateRecord entity)
        {
            _dbContext.DateRecord.DeleteObject(entity);
        }

        public void DeleteAllByRepeateRule(Guid repeateRuleId)
        {
            // ToList loads all matches first, so the loop deletes from a fixed list rather than
            // while a live query is being read.
            var rems = _dbContext.DateRecord.Where(it => it.RepeateRuleId == repeateRuleId).ToList();
            foreach(var repeateRuleDate in rems)
            {
                if(_dbContext.DateRecord.Any(it=>it.Id == repeateRuleDate.Id))
                {
                    Delete(repeateRuleDate);
                }
            }
        }

        public IEnumerable<DateRecord> GetAllByRepeateRuleId(Guid repeateRuleId)
        {
            // ToList runs the query at once and returns a list rather than a deferred query.
            return _dbContext.DateRecord.Where(it => it.RepeateRuleId == repeateRuleId).ToList();
            
        }
    }
}
