using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Creates or edits a facility on copies of its name and description; a facility needs a name.
    /// </summary>
    class CreateFacilityViewModel : EditViewModelBase
    {
        public CreateFacilityViewModel(FacilityModel facility)
            : base(EventManager.EventAggregator, "CreateFacilityView")
        {
            Name = facility.Name;
            Description = facility.Description;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        protected override bool CanOk()
        {
            return !string.IsNullOrWhiteSpace(Name);
        }
    }
}
