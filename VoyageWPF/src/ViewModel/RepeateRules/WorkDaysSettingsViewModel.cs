/*
 * Wraps a RepeateRuleModel given at construction and exposes it through a getter-only property.
 * The event aggregator is only passed on to ViewModelBase.
 */
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.RepeateRules
{
    class WorkDaysSettingsViewModel : ViewModelBase
    {
        public WorkDaysSettingsViewModel(IEventAggregator eventAggregator, RepeateRuleModel repeateRule) : base(eventAggregator)
        {
            _repeateRule = repeateRule;
        }

        private RepeateRuleModel _repeateRule;

        public RepeateRuleModel RepeateRule
        {
            get { return _repeateRule; }
        }
    }
}
