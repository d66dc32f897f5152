using System.Collections.Generic;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Picks the station a facility moves to. OK needs a choice, so a normal close always leaves
    /// SelectedStationInfoModel set.
    /// </summary>
    class ChangeFacilityStationInfoViewModel : EditViewModelBase
    {
        public ChangeFacilityStationInfoViewModel(FacilityModel facility, IEnumerable<StationInfoModel> stationInfoItems)
            : base(EventManager.EventAggregator, "ChangeFacilityStationInfoView")
        {
            Facility = facility;
            StationInfoItems = stationInfoItems;
        }

        public FacilityModel Facility { get; private set; }

        public IEnumerable<StationInfoModel> StationInfoItems { get; private set; }

        public StationInfoModel SelectedStationInfoModel { get; set; }

        protected override bool CanOk()
        {
            return SelectedStationInfoModel != null;
        }
    }
}
