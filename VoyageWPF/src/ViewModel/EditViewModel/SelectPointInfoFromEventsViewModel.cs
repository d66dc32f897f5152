using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.DataAccess;
using VoyageWPF.Model;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Lists the events of the latest recorder file, newest first, for choosing the points of a
    /// new route. The view fills SelectedPoints from the grid's selection; OK needs at least one.
    /// </summary>
    class SelectPointInfoFromEventsViewModel : EditViewModelBase
    {
        public SelectPointInfoFromEventsViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, "SelectPointInfoFromEventsView")
        {
            var fileInfo = RouteRecorderDevicesManager.Instance.GetLatestFileInfo();
            Events = fileInfo == null
                ? new List<EventWPFModel>()
                : fileInfo.AllEvents.OrderByDescending(it => it.RecTime).ToList();
            SelectedPoints = new List<EventWPFModel>();
        }

        public List<EventWPFModel> Events { get; private set; }

        public List<EventWPFModel> SelectedPoints { get; private set; }

        protected override bool CanOk()
        {
            return SelectedPoints.Any();
        }
    }
}
