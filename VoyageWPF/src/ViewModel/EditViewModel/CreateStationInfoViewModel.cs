using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Creates or edits a station on a copy of its name; a station needs a name.
    /// </summary>
    class CreateStationInfoViewModel : EditViewModelBase
    {
        public CreateStationInfoViewModel(StationInfoModel stationInfo)
            : base(EventManager.EventAggregator, "CreateStationInfoView")
        {
            Name = stationInfo.Name;
        }

        public string Name { get; set; }

        protected override bool CanOk()
        {
            return !string.IsNullOrWhiteSpace(Name);
        }
    }
}
