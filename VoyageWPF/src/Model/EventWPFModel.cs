using System;
using System.ComponentModel;
using DifferenceEngine;
using VoyageWPF.ViewModel;

namespace VoyageWPF.Model
{
    /// <summary>
    /// A pass-by event: read from the recorder or the database, or planned from a schedule; the
    /// comparison sets its status and the schedule window it was matched to.
    /// </summary>
    public partial class EventWPFModel : INotifyPropertyChanged
    {
        public EventWPFModel()
        {
            Id = Guid.NewGuid();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id { get; set; }

        public long RecNumber { get; set; }

        public DateTime RecTime { get; set; }

        public string MarkId { get; set; }

        public Guid FileInfoId { get; set; }

        public Guid? FacilityId { get; set; }

        public string FacilityName { get; set; }

        public DateTime? ScheduleActualStartTime { get; set; }

        public DateTime? ScheduleActualEndTime { get; set; }

        public int ScheduleIndex { get; set; }

        public bool IsNew { get; set; }

        public DiffResultSpanStatus DiffStatus { get; set; }

        /// <summary>
        /// The point name of the mark, looked up in the shared dictionary on every get.
        /// </summary>
        public string MarkDescription
        {
            get { return MarkDescriptionDictionaryViewModel.Instance.GetDescription(MarkId); }
        }

        /// <summary>
        /// The point name, or the mark id when the mark has no name.
        /// </summary>
        public string ViewDescription
        {
            get { return string.IsNullOrEmpty(MarkDescription) ? MarkId : MarkDescription; }
        }

        /// <summary>
        /// The schedule window the point had to be passed in, e.g. "08:00 - 08:10"; empty when
        /// the event has none.
        /// </summary>
        public string CrossingTime
        {
            get
            {
                if (!ScheduleActualStartTime.HasValue || !ScheduleActualEndTime.HasValue)
                    return string.Empty;
                return ScheduleActualStartTime.Value.ToString("HH:mm") + " - " + ScheduleActualEndTime.Value.ToString("HH:mm");
            }
        }

        public string ViewRecTime
        {
            get { return RecTime.ToString("HH:mm:ss"); }
        }

        /// <summary>
        /// Tells the views that the dictionary has a new name for the mark.
        /// </summary>
        public void UpdateMarkDescription()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MarkDescription)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ViewDescription)));
        }
    }
}
