using System;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Asks, after a recorder read, for the actual time of the recorder's clock, which starts at
    /// this computer's time. OK hands it to the new events (EventWPFModel.ActualCurrentTime);
    /// otherwise it stays unset and they keep the computer's time.
    /// </summary>
    class CurrentTimeEditViewModel : EditViewModelBase
    {
        public CurrentTimeEditViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, "CurrentTimeEditView")
        {
            CurrentTime = DateTime.Now;
            EventWPFModel.ActualCurrentTime = null;
        }

        public DateTime CurrentTime { get; set; }

        protected override void OnOk()
        {
            EventWPFModel.ActualCurrentTime = CurrentTime;
        }
    }
}
