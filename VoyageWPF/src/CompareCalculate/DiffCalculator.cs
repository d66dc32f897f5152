using System.Collections.Generic;
using System.Linq;
using DifferenceEngine;
using VoyageWPF.Model;

namespace VoyageWPF.CompareCalculate
{
    /// <summary>
    /// Compares the planned pass-by events (source) with the recorded ones (dest), both ordered by
    /// RecTime. A recorded event can stand for a plan when it has the plan's mark and falls in the
    /// plan's window, ScheduleActualStartTime to ScheduleActualEndTime; the difference engine then
    /// pairs plans and recorded events in their order.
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
        /// Every recorded event, NoChange with the plan's window when it is paired with a plan and
        /// DeleteDestination when it is not, and every plan left unpaired as DeleteSource, ordered
        /// by RecTime.
        /// </summary>
        public List<EventWPFModel> GetDiffReport()
        {
            // The recorded events each plan may stand for, looked up between the adapter's borders.
            var candidates = new Dictionary<EventWPFModel, HashSet<EventWPFModel>>();
            for (int i = 0; i < _source.Count; i++)
            {
                var planned = _source[i];
                _eventsAdapter.ChangeBordersIndex(i, planned.ScheduleActualStartTime, planned.ScheduleActualEndTime);
                var left = _eventsAdapter.LeftNormalBorderIndex;
                candidates[planned] = new HashSet<EventWPFModel>(_dest.Skip(left).Take(_eventsAdapter.RightNormalBorderIndex - left + 1)
                    .Where(it => it.MarkId == planned.MarkId &&
                                 it.RecTime >= planned.ScheduleActualStartTime &&
                                 it.RecTime <= planned.ScheduleActualEndTime));
                planned.DiffStatus = DiffResultSpanStatus.DeleteSource;
            }
            _dest.ForEach(it => it.DiffStatus = DiffResultSpanStatus.DeleteDestination);

            var spans = new DiffEngine().ProcessDiff(_source, _dest, (planned, recorded) => candidates[planned].Contains(recorded));
            foreach (var span in spans.Where(it => it.Status == DiffResultSpanStatus.NoChange))
            {
                for (int k = 0; k < span.Length; k++)
                {
                    var planned = _source[span.SourceIndex + k];
                    var recorded = _dest[span.DestIndex + k];
                    planned.DiffStatus = DiffResultSpanStatus.NoChange;
                    recorded.DiffStatus = DiffResultSpanStatus.NoChange;
                    recorded.ScheduleActualStartTime = planned.ScheduleActualStartTime;
                    recorded.ScheduleActualEndTime = planned.ScheduleActualEndTime;
                }
            }
            return _source.Where(it => it.DiffStatus == DiffResultSpanStatus.DeleteSource).Concat(_dest)
                .OrderBy(it => it.RecTime).ToList();
        }
    }
}
