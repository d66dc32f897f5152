using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EventsViewModels
{
    /// <summary>
    /// Сводная таблица: результаты сравнения всех объектов станции.
    /// </summary>
    public class FullReportViewModel : ViewModelBase
    {
        public FullReportViewModel(IEventAggregator eventAggregator, List<EventWPFModel> events)
            : base(eventAggregator)
        {
            Events = events;
        }

        /// <summary>
        /// События всех объектов.
        /// </summary>
        public List<EventWPFModel> Events { get; private set; }
    }
}
