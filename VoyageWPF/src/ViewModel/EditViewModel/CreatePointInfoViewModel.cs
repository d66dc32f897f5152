using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Names a mark: the caller stores Description as the point dictionary name of MarkId. Both
    /// are needed for OK.
    /// </summary>
    public class CreatePointInfoViewModel : EditViewModelBase
    {
        public CreatePointInfoViewModel()
            : base(EventManager.EventAggregator, "CreatePointInfoView")
        {
        }

        public string MarkId { get; set; }

        public string Description { get; set; }

        protected override bool CanOk()
        {
            return !string.IsNullOrWhiteSpace(MarkId) && !string.IsNullOrWhiteSpace(Description);
        }
    }
}
