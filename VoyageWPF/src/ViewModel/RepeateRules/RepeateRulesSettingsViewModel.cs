using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Model.Repository.Implementation;
using VoyageWPF.DB;
using VoyageWPF.Events;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.RepeateRules
{
    /// <summary>
    /// Repeat rule of a schedule day: the rule, its week days (work-days and weekend rules) and
    /// its list of dates. Saving goes through RepeateRuleHelper and is written at once.
    /// </summary>
    class RepeateRulesSettingsViewModel : ViewModelBase
    {
        private readonly ScheduleDayModel _scheduleDay;
        private RepeateRuleModel _selectedRepeateRule;

        public RepeateRulesSettingsViewModel(IEventAggregator eventAggregator, ScheduleDayModel scheduleDay)
            : base(eventAggregator)
        {
            _scheduleDay = scheduleDay;
            RepeateRules = scheduleDay.RepeateRules.OrderBy(it => it.Name).ToList();
            SaveCommand = new RelayCommand(saveExecute, canSaveExecute);
            // The day's current rule is shown first; a day without one starts on the first rule.
            SelectedRepeateRule = RepeateRules.FirstOrDefault(it => scheduleDay.SelectedRepeateRules.Any(r => r.RepateRuleId == it.Id))
                                  ?? RepeateRules.FirstOrDefault();
        }

        public List<RepeateRuleModel> RepeateRules { get; private set; }

        /// <summary>
        /// Choosing a rule loads its stored dates into the picker and, for the work-days and
        /// weekend rules, offers its week days.
        /// </summary>
        public RepeateRuleModel SelectedRepeateRule
        {
            get { return _selectedRepeateRule; }
            set
            {
                _selectedRepeateRule = value;
                var visibility = DateListPicker != null ? DateListPicker.ViewVisibility : System.Windows.Visibility.Hidden;
                DateListPicker = new DateListPickerViewModel(EventAggregator,
                    value == null ? new List<MSCompactDBModel.DateRecord>() : new DateRecordRepository(DBManager.VoyageEntities).GetAllByRepeateRuleId(value.Id));
                DateListPicker.ViewVisibility = visibility;
                WorkDaysSettings = value != null && (value.Name == RepeateRuleHelper.WorkDays || value.Name == RepeateRuleHelper.WeekEndDays)
                    ? new WorkDaysSettingsViewModel(EventAggregator, value)
                    : null;
                RaisePropertyChanged(() => SelectedRepeateRule);
                RaisePropertyChanged(() => DateListPicker);
                RaisePropertyChanged(() => WorkDaysSettings);
            }
        }

        public DateListPickerViewModel DateListPicker { get; private set; }

        public WorkDaysSettingsViewModel WorkDaysSettings { get; private set; }

        public ICommand SaveCommand { get; set; }

        /// <summary>
        /// The rule's week days are stored with it; RepeateRuleHelper links it to the day and
        /// stores or drops its dates; the link is stored here. The rule is then checked, so the
        /// schedule day tab keeps the link when it saves its checked rules.
        /// </summary>
        private void saveExecute(object obj)
        {
            new RepeateRuleRepository(DBManager.VoyageEntities).Save(SelectedRepeateRule.RepeateRuleModelToEntity());
            RepeateRuleHelper.saveRepeateRuleState(_scheduleDay, SelectedRepeateRule, DateListPicker.DateList);
            new ScheduleDayRepeateRuleRepository(DBManager.VoyageEntities).Save(
                _scheduleDay.SelectedRepeateRules.First(it => it.RepateRuleId == SelectedRepeateRule.Id));
            SelectedRepeateRule.IsChecked = true;
            DBManager.SaveChanges();
            EventAggregator.GetEvent<CloseWindowsEvent>().Publish("RepeateRulesSettingsView");
        }

        private bool canSaveExecute(object obj)
        {
            return SelectedRepeateRule != null && DBManager.IsConnected;
        }
    }
}
