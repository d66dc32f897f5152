using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Creates or edits a schedule (route) on copies of its name and description; a schedule
    /// needs a name.
    /// </summary>
    class CreateScheduleViewModel : EditViewModelBase
    {
        public CreateScheduleViewModel(ScheduleModel schedule)
            : base(EventManager.EventAggregator, "CreateScheduleView")
        {
            Name = schedule.Name;
            Description = schedule.Description;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        protected override bool CanOk()
        {
            return !string.IsNullOrWhiteSpace(Name);
        }
    }
}
