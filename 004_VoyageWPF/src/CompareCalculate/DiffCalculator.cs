using System.Collections.Generic;
using System.Linq;
using DifferenceEngine;
using VoyageWPF.Model;

namespace VoyageWPF.CompareCalculate
{
    /// <summary>
    /// Compares the planned pass-by events (source) with the recorded ones (dest), both ordered by
    /// RecTime. A recorded event matches a plan when it has the plan's mark and falls in the plan's
    /// window, ScheduleActualStartTime to ScheduleActualEndTime.
    /// </summary>
    class DiffCalculator
    {
        private readonly EventsRangeAdapter _eventsAdapter;
        private readonly List<EventWPFModel> _source;
        private readonly List<EventWPFModel> _dest;

        public DiffCalculator(EventsRangeAdapter eventsAdapter, List<EventWPFModel> source, List<EventWPFModel> dest)
        {
            _eventsAdapter = eventsAdapter;
            _source = source;
            _dest = dest;
        }

        /// <summary>
        /// Every recorded event, NoChange with the plan's window when it matches a plan and
        /// DeleteDestination when it matches none, and every plan left unmatched as DeleteSource,
        /// ordered by RecTime.
        /// </summary>
        public List<EventWPFModel> GetDiffReport()
        {
            var matched = new HashSet<EventWPFModel>();
            var result = new List<EventWPFModel>();
            for (int i = 0; i < _source.Count; i++)
            {
                var planned = _source[i];
                _eventsAdapter.ChangeBordersIndex(i, planned.ScheduleActualStartTime, planned.ScheduleActualEndTime);
                var left = _eventsAdapter.LeftNormalBorderIndex;
                var recorded = _dest.Skip(left).Take(_eventsAdapter.RightNormalBorderIndex - left + 1)
                    .FirstOrDefault(it => !matched.Contains(it) && it.MarkId == planned.MarkId &&
                                          it.RecTime >= planned.ScheduleActualStartTime &&
                                          it.RecTime <= planned.ScheduleActualEndTime);
                if (recorded == null)
                {
                    planned.DiffStatus = DiffResultSpanStatus.DeleteSource;
                    result.Add(planned);
                }
                else
                {
                    recorded.DiffStatus = DiffResultSpanStatus.NoChange;
                    recorded.ScheduleActualStartTime = planned.ScheduleActualStartTime;
                    recorded.ScheduleActualEndTime = planned.ScheduleActualEndTime;
                    matched.Add(recorded);
                }
            }
            foreach (var recorded in _dest.Where(it => !matched.Contains(it)))
            {
                recorded.DiffStatus = DiffResultSpanStatus.DeleteDestination;
            }
            result.AddRange(_dest);
            return result.OrderBy(it => it.RecTime).ToList();
        }
    }
}
