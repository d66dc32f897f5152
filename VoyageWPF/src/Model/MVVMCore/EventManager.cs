/*
 * Holds the one process-wide event aggregator in a static property, which App startup assigns
 * before views read it.
 */
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Model.MVVMCore
{
    public static class EventManager
    {
        private static IEventAggregator _eventAggregator;

        public static IEventAggregator EventAggregator
        {
            get { return _eventAggregator; }
            set { _eventAggregator = value; }
        }
    }
}
