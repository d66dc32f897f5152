using System;
using System.Collections.Generic;

namespace VoyageWPF.Model
{
    /// <summary>
    /// A chart of routes: the routes it runs with their starts from the chart start.
    /// </summary>
    public class ShiftModel
    {
        public ShiftModel()
        {
            Id = Guid.NewGuid();
            ScheduleInShiftModels = new List<ScheduleInShiftModel>();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public TimeSpan Duration { get; set; }

        public FacilityModel FacilityModel { get; set; }

        public List<ScheduleInShiftModel> ScheduleInShiftModels { get; set; }

        /// <summary>
        /// Seconds from midnight at which the chart starts in the day being laid out.
        /// </summary>
        public long TimeShift { get; set; }
    }

    /// <summary>
    /// A route placed in a chart of routes.
    /// </summary>
    public class ScheduleInShiftModel
    {
        public ScheduleInShiftModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public Guid ShiftId { get; set; }

        public ScheduleModel ScheduleModel { get; set; }

        public long StartFromInSeconds { get; set; }
    }
}
