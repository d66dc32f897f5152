using System;
using System.Collections.Generic;
using MSCompactDBModel;

namespace VoyageWPF.Model
{
    /// <summary>
    /// A day plan of a facility: the charts, routes and single points it runs, its repeat rules
    /// and the links to the rules chosen for it.
    /// </summary>
    public class ScheduleDayModel
    {
        public ScheduleDayModel()
        {
            // The lists of charts, routes and points are left for the creator to set.
            Id = Guid.NewGuid();
            SelectedRepeateRules = new List<ScheduleDayRepeateRule>();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public FacilityModel Facility { get; set; }

        /// <summary>
        /// Seconds from midnight at which the day plan starts.
        /// </summary>
        public long? StartFromInSeconds { get; set; }

        public List<ShiftInScheduleDayModel> ShiftInScheduleDayModels { get; set; }

        public List<ScheduleInScheduleDayModel> ScheduleInScheduleDayModels { get; set; }

        public List<PointInScheduleDayModel> PointInScheduleDayModels { get; set; }

        public List<RepeateRuleModel> RepeateRules { get; set; }

        public List<ScheduleDayRepeateRule> SelectedRepeateRules { get; set; }
    }

    /// <summary>
    /// A route placed in a day plan.
    /// </summary>
    public class ScheduleInScheduleDayModel
    {
        public ScheduleInScheduleDayModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public Guid ScheduleDayId { get; set; }

        public ScheduleModel ScheduleModel { get; set; }

        /// <summary>
        /// Seconds from the day plan start.
        /// </summary>
        public long StartFromInSeconds { get; set; }

        /// <summary>
        /// Seconds from midnight at which the route starts in the day being laid out.
        /// </summary>
        public long TimeShift { get; set; }
    }

    /// <summary>
    /// A single point placed in a day plan, with its window in seconds.
    /// </summary>
    public class PointInScheduleDayModel
    {
        public PointInScheduleDayModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public Guid ScheduleDayId { get; set; }

        public string MarkId { get; set; }

        public string MarkDescription
        {
            get { return MarkId != null ? ViewModel.MarkDescriptionDictionaryViewModel.Instance.GetDescription(MarkId) : ""; }
        }

        public long StartTime { get; set; }

        public long EndTime { get; set; }
    }

    /// <summary>
    /// An expected pass-by of a point on a day: its window (CrossTime to EndCrossTime) and the
    /// time it is expected at (RealCrossTime), both from midnight.
    /// </summary>
    public class DayBypassRecordModel
    {
        public DateTime Date { get; set; }

        public TimeSpan RealCrossTime { get; set; }

        public TimeSpan CrossTime { get; set; }

        public TimeSpan EndCrossTime { get; set; }

        public string MarkId { get; set; }

        public string PointName { get; set; }

        public string ScheduleName { get; set; }

        public int ScheduleIndex { get; set; }

        /// <summary>
        /// The point may be passed anywhere in its route, not at a time of its own.
        /// </summary>
        public bool IsNotTakeOrder { get; set; }

        /// <summary>
        /// The window as shown, e.g. "08:00 - 08:10".
        /// </summary>
        public string CrossingTime
        {
            get { return CrossTime.ToString(@"hh\:mm") + " - " + EndCrossTime.ToString(@"hh\:mm"); }
        }
    }
}
