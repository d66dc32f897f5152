using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Creates or edits a schedule day on copies of its name and description; a schedule day
    /// needs a name.
    /// </summary>
    class CreateScheduleDayViewModel : EditViewModelBase
    {
        public CreateScheduleDayViewModel(ScheduleDayModel scheduleDay)
            : base(EventManager.EventAggregator, "CreateScheduleDayView")
        {
            Name = scheduleDay.Name;
            Description = scheduleDay.Description;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        protected override bool CanOk()
        {
            return !string.IsNullOrWhiteSpace(Name);
        }
    }
}
