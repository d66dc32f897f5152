/*
 * Edits one schedule day on a timeline: shifts, schedules and points dropped onto a TimelineTrayEx
 * become timeline events, and each event's Tag holds the model object whose offsets are stored in
 * seconds from the timeline's MinDateTime. A ScheduleDayChangedEvent first writes the outgoing
 * day's events and checked repeat rules back, then swaps in the new day and calls InitializeData.
 * InitializeData rebuilds the repositories, the rule list, the checked marks, the selected rule,
 * the date list picker and the timeline events. Timeline updates, deletions and the save command
 * copy events back into the model through the map functions. SaveChangesCommand then persists the
 * day, its rule links, the rules and the date records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ObjectBuilder2;
using MSCompactDBModel;
using Model.Repository.Implementation;
using Model.Repository.Interfaces;
using TimelineEx;
using TimelineLibrary;
using VoyageWPF.DB;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GongSolutions.Wpf.DragDrop;
using VoyageWPF.Events;
using VoyageWPF.Common.Extentions;

namespace VoyageWPF.ViewModel
{
    /// <summary>
    /// Implements IDropTarget so GongSolutions drag and drop calls DragOver and Drop on this view
    /// model when items are dragged over the bound timeline.
    /// </summary>
    internal class ScheduleDayViewModel : ViewModelBase, IDropTarget
    {
        /// <summary>
        /// These repositories are created by InitializeData over DBManager.VoyageEntities and stay
        /// null until it first runs with a connected database.
        /// </summary>
        private IScheduleDayRepository _scheduleDayRepository;

        private IShiftInScheduleDayRepository _shiftInScheduleDayRepository;

        private IScheduleInScheduleDayRepository _scheduleInScheduleDayRepository;

        private IPointInScheduleDayRepository _pointInScheduleDayRepository;

        private IRepeateRuleRepository _repeateRuleRepository;

        private IScheduleDayRepeateRuleRepository _scheduleDayRepeateRuleRepository;

        /// <summary>
        /// Fixed base day for every timeline time: the visible window starts at 08:00 on this date,
        /// so a stored offset of 5400 seconds maps to 09:30 on it.
        /// </summary>
        private readonly DateTime _startDate = new DateTime(2000, 1, 1);

        private TimelineTrayEx _timeLine;

        private ScheduleDayModel _sDayModel;

        /// <summary>
        /// The setter raises IsEnable, so controls bound to it enable or disable as soon as a day
        /// is loaded or cleared.
        /// </summary>
        private ScheduleDayModel _scheduleDayModel
        {
            get { return _sDayModel; }
            set
            {
                _sDayModel = value;
                RaisePropertyChanged(() => IsEnable);
            }
        }

        /// <summary>
        /// Set only when a FacilityChangedEvent arrives.
        /// </summary>
        private FacilityModel _selectedFacility { get; set; }

        private RepeateRuleModel _selectedRepeateRule;

        private ObservableCollection<RepeateRuleModel> _repeateRules;

        /// <summary>
        /// Replaced as a whole by changeRepeateRule and InitializeData, not edited in place.
        /// </summary>
        private DateListPickerViewModel dateListPicker;

        /// <summary>
        /// The setter raises no notification, so every code path that assigns a new picker raises
        /// DateListPicker itself afterwards.
        /// </summary>
        public DateListPickerViewModel DateListPicker
        {
            get { return dateListPicker; }
            set { dateListPicker = value; }
        }

        /// <summary>
        /// All handlers run on the UI thread, and passing false means Prism keeps only a weak
        /// reference to this view model, so something else must keep it alive.
        /// </summary>
        public ScheduleDayViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            //events
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItemsExecute, CanDeleteSelectedItemsExecute);
            // canSaveChangesExecute keeps the save command disabled until both a day and a
            // timeline exist.
            SaveChangesCommand = new RelayCommand(saveChangesExecute, canSaveChangesExecute);

            // A facility change clears the timeline but leaves the current day model untouched.
            eventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread,
                false);

            // canScheduleDayChanged filters the event, so publishing the same model object again
            // does not trigger the save-and-reload pass.
            eventAggregator.GetEvent<ScheduleDayChangedEvent>()
                .Subscribe(ScheduleDayChanged, ThreadOption.UIThread, false,
                    canScheduleDayChanged);

            eventAggregator.GetEvent<RepeateRuleCheckChanged>()
                .Subscribe(RepeateRuleCheckChangedExecute, ThreadOption.UIThread, false);
        }

        /// <summary>
        /// True exactly when a schedule day is loaded.
        /// </summary>
        public bool IsEnable
        {
            get { return _scheduleDayModel != null; }
        }

        #region TimeLine Property

        /// <summary>
        /// The view assigns the timeline, and that assignment is what first loads data, because the
        /// constructor creates no repositories.
        /// </summary>
        public TimelineTrayEx TimeLine
        {
            get { return _timeLine; }
            set
            {
                _timeLine = value;

                // Without a database connection the repositories are left unset, and the first
                // InitializeData call then waits for a day change.
                if (DBManager.IsConnected)
                {
                    InitializeData();
                }
            }
        }

        /// <summary>
        /// The field is assigned before changeRepeateRule runs, because changeRepeateRule reads
        /// SelectedRepeateRule.Id to load fixed-list dates.
        /// </summary>
        public RepeateRuleModel SelectedRepeateRule
        {
            get { return _selectedRepeateRule; }
            set
            {
                _selectedRepeateRule = value;
                // Rebuilds the date picker for the new rule. A null rule skips the rebuild, but
                // both notifications below are still raised.
                changeRepeateRule(value);

                RaisePropertyChanged(() => RepeateRules);
                RaisePropertyChanged(() => SelectedRepeateRule);
            }
        }

        public ObservableCollection<RepeateRuleModel> RepeateRules
        {
            get { return _repeateRules; }
            set { _repeateRules = value; }
        }

        #endregion

        #region DeleteSelectedItemsCommand

        public ICommand DeleteSelectedItemsCommand { get; set; }

        /// <summary>
        /// Keeps only the unselected events, so every selected event is removed at once.
        /// </summary>
        private void DeleteSelectedItemsExecute(object obj)
        {
            // ToList materialises a copy before ResetEvents replaces the timeline's event list.
            var events =
                TimeLine.TimelineEvents.Where(it => it.Selected == false).ToList();
            TimeLine.ResetEvents(events, adjustDates: true);
            // Copies the remaining events into the day model so removed shifts, schedules and
            // points disappear from it.
            TimeLineOnTimelineUpdated(null, EventArgs.Empty);
        }

        private bool CanDeleteSelectedItemsExecute(object obj)
        {
            // False when there is no timeline or no event is selected.
            return TimeLine != null && TimeLine.TimelineEvents.Any(it => it.Selected);
        }

        #endregion

        public ICommand SaveChangesCommand { get; set; }

        /// <summary>
        /// Persists the current day in a fixed order: validate the fixed-list dates, sync the model
        /// from the timeline, rebuild the rule links, save the rules and the day, then update the
        /// date records. An early return on validation leaves the model and the database unchanged.
        /// </summary>
        private void saveChangesExecute(object obj)
        {
            // "Фиксированный список" is the rule name for a fixed date list. Saving with that rule
            // requires at least one date in the picker.
            if (SelectedRepeateRule != null && SelectedRepeateRule.Name == "Фиксированный список")
            {
                if (!DateListPicker.DateList.Any())
                {
                    MessageBox.Show(
                        "Необходимо добавить хотя бы одну дату, либо выбрать другое правило повтора для графика обхода");
                    return;
                }
            }
            // Brings the model's shift, schedule and point lists up to date with the timeline
            // before the day entity is written.
            TimeLineOnTimelineUpdated(null, EventArgs.Empty);

            // Links are rebuilt from scratch: the in-memory list is cleared and every stored link
            // for this day is deleted before the checked rules are added again.
            _scheduleDayModel.SelectedRepeateRules.Clear();
            _scheduleDayRepeateRuleRepository.DeleteAllByScheduleDayId(_scheduleDayModel.Id);

            // One link per checked rule, each with a fresh Guid. For example, with rules A
            // checked, B unchecked and C checked, exactly two links are saved, for A and C.
            foreach (RepeateRuleModel item in RepeateRules)
            {
                if (item.IsChecked)
                {
                    var selectedRepeateRule = new ScheduleDayRepeateRule
                    {
                        Id = Guid.NewGuid(),
                        RepateRuleId = item.Id,
                        ScheduleDayId = _scheduleDayModel.Id
                    };
                    _scheduleDayModel.SelectedRepeateRules.Add(selectedRepeateRule);
                    _scheduleDayRepeateRuleRepository.Save(selectedRepeateRule);
                }
            }

            // Every rule in the list is saved, checked or not.
            foreach (RepeateRuleModel item in RepeateRules)
            {
                _repeateRuleRepository.Save(item.RepeateRuleModelToEntity());
            }

            //save IfDateOutOfRange repeate rule
            if (_scheduleDayModel.SelectedRepeateRules.All(it => it.RepateRuleId != _selectedRepeateRule.Id))
            {
                // This extra link goes into the model's list only. It is not passed to
                // _scheduleDayRepeateRuleRepository in this method, so it reaches storage only if
                // ScheduleDayModelToEntity carries it.
                _scheduleDayModel.SelectedRepeateRules.Add(new ScheduleDayRepeateRule
                {
                    Id = Guid.NewGuid(),
                    ScheduleDayId = _scheduleDayModel.Id,
                    RepateRuleId = _selectedRepeateRule.Id
                });
            }

            // Fresh repositories over the current DBManager.VoyageEntities are used here instead
            // of the fields.
            var scheduleDayRepository = new ScheduleDayRepository(DBManager.VoyageEntities);
            var scheduleDayRepeateRuleRepository = new ScheduleDayRepeateRuleRepository(DBManager.VoyageEntities);
            scheduleDayRepository.Save(_scheduleDayModel.ScheduleDayModelToEntity());

            // Moves every date in the picker under the selected rule before the records are
            // deleted or saved below.
            foreach (DateRecord item in DateListPicker.DateList)
            {
                if (item.RepeateRuleId != _selectedRepeateRule.Id) item.RepeateRuleId = _selectedRepeateRule.Id;
            }

            IDateRecordRepository dateRecordRepository;
            // Only these four rule names change date records, and any other name leaves them as
            // they are.
            switch (_selectedRepeateRule.Name)
            {
                // For the daily, working-day and weekend rules, each record held in the picker is
                // deleted. For these rules changeRepeateRule normally gives the picker an empty
                // list.
                case "Ежедневно":
                case "Рабочие дни":
                case "Выходные дни":
                    dateRecordRepository = new DateRecordRepository(DBManager.VoyageEntities);
                    foreach (DateRecord item in DateListPicker.DateList)
                    {
                        dateRecordRepository.Delete(item);
                    }
                    break;
                // For the fixed list, all stored dates of the rule are deleted and that deletion
                // is committed before the picker's dates are saved again, so the stored set ends
                // up equal to the picker's list.
                case "Фиксированный список":
                    dateRecordRepository = new DateRecordRepository(DBManager.VoyageEntities);
                    dateRecordRepository.DeleteAllByRepeateRule(_selectedRepeateRule.Id);
                    DBManager.SaveChanges();
                    foreach (DateRecord item in DateListPicker.DateList)
                    {
                        dateRecordRepository.Save(item);
                    }
                    break;
            }
        }

        /// <summary>
        /// The view enables saving only with a loaded day and an assigned timeline.
        /// </summary>
        private bool canSaveChangesExecute(object obj)
        {
            return _scheduleDayModel != null && TimeLine != null;
        }

        /// <summary>
        /// Keeps the day's link list in step with one checkbox toggle, without touching the
        /// database. A day must be loaded, because _scheduleDayModel is dereferenced.
        /// </summary>
        private void RepeateRuleCheckChangedExecute(RepeateRuleModel repeateRule)
        {
            // A checked rule is added only if no link for it exists yet, so repeated check events
            // create no duplicates.
            if (repeateRule.IsChecked && !_scheduleDayModel.SelectedRepeateRules.Any(it => it.RepateRuleId == repeateRule.Id))
            {
                _scheduleDayModel.SelectedRepeateRules.Add(new ScheduleDayRepeateRule
                {
                    Id = Guid.NewGuid(),
                    ScheduleDayId = _scheduleDayModel.Id,
                    RepateRuleId = repeateRule.Id
                });
            }
            else if (!repeateRule.IsChecked && _scheduleDayModel.SelectedRepeateRules.Any(it => it.RepateRuleId == repeateRule.Id))
            {
                // Unchecking removes every link to that rule by building a new list that omits it.
                _scheduleDayModel.SelectedRepeateRules = new List<ScheduleDayRepeateRule>(_scheduleDayModel.SelectedRepeateRules.Where(it => it.RepateRuleId != repeateRule.Id));
            }
        }

        #region Repeaterule Property

        /// <summary>
        /// Swaps in a new picker for the given rule. The fixed-list rule gets its stored dates in a
        /// visible picker, and every other rule gets an empty, hidden one.
        /// </summary>
        private void changeRepeateRule(RepeateRuleModel repeateRule)
        {
            if (repeateRule == null)
            {
                return;
            }
            if (repeateRule.Name == "Фиксированный список")
            {
                IDateRecordRepository dateRecordRepository = new DateRecordRepository(DBManager.VoyageEntities);
                // Uses SelectedRepeateRule rather than the parameter. When called from the setter
                // both refer to the same rule, because the field is assigned first.
                IEnumerable<DateRecord> dateRecords = dateRecordRepository.GetAllByRepeateRuleId(SelectedRepeateRule.Id);

                DateListPicker = new DateListPickerViewModel(EventAggregator, dateRecords);
                DateListPicker.ViewVisibility = Visibility.Visible;

                RaisePropertyChanged(() => DateListPicker);
            }
            else
            {
                // Hidden rather than collapsed, so the picker keeps its layout space.
                DateListPicker = new DateListPickerViewModel(EventAggregator, new List<DateRecord>());
                DateListPicker.ViewVisibility = Visibility.Hidden;

                RaisePropertyChanged(() => DateListPicker);
            }
        }

        #endregion

        /// <summary>
        /// Loading new facility 
        /// </summary>
        /// <param name="facilityModel"> facility model </param>
        private void facilityChangedExecute(FacilityModel facilityModel)
        {
            _selectedFacility = facilityModel;

            //clear timeline 
            if (TimeLine != null)
            {
                // Only the displayed events are cleared. The day model keeps its lists until a new
                // day is loaded.
                TimeLine.ClearEvents();
            }
        }

        /// <summary>
        /// Reloads everything for the current _scheduleDayModel. It is safe to call repeatedly,
        /// because repositories, rules, selection and picker are all replaced rather than merged.
        /// </summary>
        public void InitializeData()
        {
            // обновляем репозитории
            _scheduleDayRepository = new ScheduleDayRepository(DBManager.VoyageEntities);
            _shiftInScheduleDayRepository = new ShiftInScheduleDayRepository(DBManager.VoyageEntities);
            _scheduleInScheduleDayRepository = new ScheduleInScheduleDayRepository(DBManager.VoyageEntities);
            _pointInScheduleDayRepository = new PointInScheduleDayRepository(DBManager.VoyageEntities);
            _repeateRuleRepository = new RepeateRuleRepository(DBManager.VoyageEntities);
            _scheduleDayRepeateRuleRepository = new ScheduleDayRepeateRuleRepository(DBManager.VoyageEntities);

            //обнуляем временные параметры
            SelectedRepeateRule = null;
            // SelectedRepeateRule has just been nulled through its setter, which returns early in
            // changeRepeateRule. RepeateRules is nulled here, so the null check below is always
            // true and the list is rebuilt on every call.
            this.RepeateRules = null;
            // инициализация временных параметров
            if (TimeLine == null)
            {
                //вызывается при загрузке формы
                return;
            }

            // With no day loaded, only the timeline is cleared (else branch).
            if (_scheduleDayModel != null)
            {
                // инициализация правил повторов для графика маршрутов
                if (RepeateRules == null)
                {
                    // Rules come from the day model, sorted by Name so the list order is stable
                    // between loads.
                    RepeateRules = new ObservableCollection<RepeateRuleModel>(_scheduleDayModel.RepeateRules.OrderBy(it => it.Name));
                }
                // A day with no links gets one to the rule named "Ежедневно". That rule must be in
                // the list, or First throws.
                if (_scheduleDayModel.SelectedRepeateRules.Count == 0)
                {
                    _scheduleDayModel.SelectedRepeateRules.Add(new ScheduleDayRepeateRule
                    {
                        Id = Guid.NewGuid(),
                        ScheduleDayId = _scheduleDayModel.Id,
                        RepateRuleId = RepeateRules.First(it => it.Name == "Ежедневно").Id
                    });
                }

                //ставим галочки на правилах
                RepeateRules.ForEach(it => it.IsChecked = false);
                // Marks are reset and then set from the links. Every link must refer to a rule in
                // RepeateRules, or First throws.
                foreach (ScheduleDayRepeateRule scheduleDayRepeateRule in _scheduleDayModel.SelectedRepeateRules)
                {
                    RepeateRules.First(it => it.Id == scheduleDayRepeateRule.RepateRuleId).IsChecked = true;
                }
                //определяем текущее правило
                SelectedRepeateRule =
                    RepeateRules.FirstOrDefault(
                        it =>
                            it.Id ==
                            _scheduleDayModel.SelectedRepeateRules.First().Id);

                //настраиваем timeline
                TimeLine.CurrentDateTime = _startDate.AddHours(9.5);
                // The window is 08:00 on _startDate to 12:00 the next day, with the view starting
                // at 09:30. Drop and canLocateEvent still limit placement to MinDateTime plus 24
                // hours.
                TimeLine.MinDateTime = _startDate.AddHours(8);
                TimeLine.MaxDateTime = _startDate.AddDays(1).AddHours(12);

                //заполняем временными параметрами TimeLine
                updateScheduleDayItems();

                // From here on, each timeline update rewrites the model's shift, schedule and
                // point lists.
                TimeLine.TimelineUpdated += TimeLineOnTimelineUpdated;

                //выбираем правило для графика обходов
                //у графика обходов может не быть правила - ежедневно, если он был создан самим системой, а не пользователем
                _scheduleDayModel.StartFromInSeconds = (long)new TimeSpan(8, 0, 0).TotalSeconds;
                // The day's start was just set to 28800 seconds (8 × 3600), matching MinDateTime
                // at 08:00. If the lookup above found no rule, the selection falls back to the
                // rule of the first link, or to the first rule, which also gets a link.
                if (_selectedRepeateRule == null)
                {
                    if (_scheduleDayModel.SelectedRepeateRules.Count > 0)
                    {
                        //выбираем правило из БД
                        SelectedRepeateRule =
                        RepeateRules.FirstOrDefault(
                            it =>
                                it.Id ==
                                (_scheduleDayModel.SelectedRepeateRules.First().RepateRuleId));
                    }
                    else
                    {
                        //graph wasn't save, add default repeate rule
                        SelectedRepeateRule = RepeateRules.First();
                        // The link refers to the rule the setter has just stored in
                        // _selectedRepeateRule.
                        _scheduleDayModel.SelectedRepeateRules.Add(new ScheduleDayRepeateRule
                        {
                            Id = Guid.NewGuid(),
                            ScheduleDayId = _scheduleDayModel.Id,
                            RepateRuleId = _selectedRepeateRule.Id
                        });
                    }
                }

                // SelectedRepeateRule must be non-null here, because its Id is read. For a rule
                // other than the fixed list, the changeRepeateRule call below replaces this picker
                // with an empty, hidden one.
                IEnumerable<DateRecord> dateRecords =
                    new DateRecordRepository(DBManager.VoyageEntities).GetAllByRepeateRuleId(
                        SelectedRepeateRule.Id);
                DateListPicker = new DateListPickerViewModel(EventAggregator, dateRecords);

                RaisePropertyChanged(() => DateListPicker);

                // Re-runs the picker setup for the chosen rule and re-raises the bindings, since
                // the rule list object was replaced above.
                if (SelectedRepeateRule != null)
                {
                    changeRepeateRule(SelectedRepeateRule);

                    RaisePropertyChanged(() => RepeateRules);
                    RaisePropertyChanged(() => SelectedRepeateRule);
                }
                else if (RepeateRules.Any(it=>it.IsChecked))
                {
                    SelectedRepeateRule = RepeateRules.FirstOrDefault(it => it.IsChecked);
                }
            }
            else
            {
                //graph is not set
                TimeLine.ClearEvents();
            }
        }

        /// <summary>
        /// Sets a 24-hour window from 08:00 on _startDate to 08:00 the next day. It does nothing
        /// when no timeline is assigned.
        /// </summary>
        public void InitializeTimeLine()
        {
            if (TimeLine != null)
            {
                //set new values to timeline
                TimeLine.CurrentDateTime = _startDate.AddHours(9.5);
                TimeLine.MinDateTime = _startDate.AddHours(8);
                TimeLine.MaxDateTime = _startDate.AddDays(1).AddHours(8);
            }
        }

        /// <summary>
        /// Copies the timeline back into the day model by Tag type. Each map function updates the
        /// Tag object's offsets in place, and events whose Tag is none of the three types are
        /// dropped.
        /// </summary>
        private void TimeLineOnTimelineUpdated(object sender, EventArgs eventArgs)
        {
            // Reads the backing field directly, so a timeline must already be assigned.
            var events = _timeLine.TimelineEvents;

            // With no day loaded, the update is ignored.
            if (_scheduleDayModel != null)
            {
                //save shift in _scheduleDayModel
                _scheduleDayModel.ShiftInScheduleDayModels =
                    events.Where(it => it.Tag is ShiftInScheduleDayModel).Select(eventToShiftInScheduleDayModel).ToList();

                //save schedule in _scheduleDayModel
                _scheduleDayModel.ScheduleInScheduleDayModels =
                    events.Where(it => it.Tag is ScheduleInScheduleDayModel).Select(eventToScheduleInScheduleDayModel)
                        .ToList();;
                //save point in _scheduleDayModel
                _scheduleDayModel.PointInScheduleDayModels =
                    events.Where(it => it.Tag is PointInScheduleDayModel).Select(eventToPointInScheduleDayModel).ToList();
            }

        }

        /// <summary>
        /// Builds timeline events from the day model, the reverse of the map functions. Every start
        /// is MinDateTime plus the stored offset. This is called only when a day is loaded, because
        /// _scheduleDayModel is dereferenced.
        /// </summary>
        private void updateScheduleDayItems()
        {
            if (TimeLine == null)
            {
                return;
            }

            // Events are collected first and handed to the timeline in one ResetEvents call at the
            // end.
            var timelineEvents = new List<TimelineEvent>();

            foreach (ShiftInScheduleDayModel item in _scheduleDayModel.ShiftInScheduleDayModels)
            {
                ShiftModel shiftM = item.ShiftModel;

                var timelineEvent = new TimelineEvent();
                timelineEvent.Title = shiftM.Name;
                timelineEvent.Description = shiftM.Description;
                timelineEvent.IsDuration = true;
                // The offset in seconds is cast to int for the TimeSpan. For example, 5400 with
                // MinDateTime at 08:00 gives a start of 09:30.
                timelineEvent.StartDate = TimeLine.MinDateTime + new TimeSpan(0, 0, 0, (int)item.StartFromInSeconds);
                // Shift and schedule events last exactly their model's Duration.
                timelineEvent.EndDate = timelineEvent.StartDate + shiftM.Duration;
                timelineEvent.EventColor = "Red";
                timelineEvent.Tag = item;
                timelineEvent.HeightOverride = 100;

                timelineEvents.Add(timelineEvent);
            }

            foreach (ScheduleInScheduleDayModel item in _scheduleDayModel.ScheduleInScheduleDayModels)
            {
                ScheduleModel scheduleM = item.ScheduleModel;

                var timelineEvent = new TimelineEvent();
                timelineEvent.Title = scheduleM.Name;
                timelineEvent.Description = scheduleM.Description;
                timelineEvent.IsDuration = true;
                timelineEvent.StartDate = TimeLine.MinDateTime + new TimeSpan(0, 0, 0, (int)item.StartFromInSeconds);
                timelineEvent.EndDate = timelineEvent.StartDate + scheduleM.Duration;
                timelineEvent.EventColor = "Red";
                timelineEvent.Tag = item;
                timelineEvent.HeightOverride = 100;

                timelineEvents.Add(timelineEvent);
            }

            foreach (PointInScheduleDayModel item in _scheduleDayModel.PointInScheduleDayModels)
            {
                var timelineEvent = new TimelineEvent();
                timelineEvent.Title = item.MarkId;
                timelineEvent.Description = item.MarkDescription;
                timelineEvent.IsDuration = true;
                // Points store both ends, so their length comes from EndTime minus StartTime
                // rather than from a duration.
                timelineEvent.StartDate = TimeLine.MinDateTime + new TimeSpan(0, 0, 0, (int)item.StartTime);
                timelineEvent.EndDate = TimeLine.MinDateTime + new TimeSpan(0, 0, 0, (int)item.EndTime);
                timelineEvent.EventColor = "Red";
                timelineEvent.Tag = item;
                timelineEvent.HeightOverride = 100;

                timelineEvents.Add(timelineEvent);
            }

            // Replaces all events on the timeline, the same call and flag used when deleting
            // selected items.
            TimeLine.ResetEvents(timelineEvents, true);
        }

        /// <summary>
        /// Saves the outgoing day before switching: the timeline is mapped into its model and its
        /// rule links are rewritten in the database. Then the new day is loaded through
        /// InitializeData.
        /// </summary>
        public void ScheduleDayChanged(ScheduleDayModel scheduleDayModel)
        {   
            //save data
            if (_scheduleDayModel != null && TimeLine != null)
            {
                _scheduleDayModel.ShiftInScheduleDayModels =
                    TimeLine.TimelineEvents.Where(it => it.Tag is ShiftInScheduleDayModel)
                        .Select(eventToShiftInScheduleDayModel)
                        .ToList();

                //save schedule in _scheduleDayModel
                _scheduleDayModel.ScheduleInScheduleDayModels =
                    TimeLine.TimelineEvents.Where(it => it.Tag is ScheduleInScheduleDayModel)
                        .Select(eventToScheduleInScheduleDayModel)
                        .ToList();
                //save point in _scheduleDayModel
                _scheduleDayModel.PointInScheduleDayModels =
                    TimeLine.TimelineEvents.Where(it => it.Tag is PointInScheduleDayModel)
                        .Select(eventToPointInScheduleDayModel)
                        .ToList();


                // RepeateRules is filled by InitializeData after it has created the repositories,
                // so _scheduleDayRepeateRuleRepository is set whenever this branch runs.
                if (RepeateRules != null)
                {
                    //save repeate rule
                    _scheduleDayModel.SelectedRepeateRules.Clear();
                    _scheduleDayRepeateRuleRepository.DeleteAllByScheduleDayId(_scheduleDayModel.Id);
                    foreach (RepeateRuleModel item in RepeateRules)
                    {
                        if (item.IsChecked)
                        {
                            ScheduleDayRepeateRule selectedRepeateRule = new ScheduleDayRepeateRule
                            {
                                Id = Guid.NewGuid(),
                                RepateRuleId = item.Id,
                                ScheduleDayId = _scheduleDayModel.Id
                            };
                            _scheduleDayModel.SelectedRepeateRules.Add(selectedRepeateRule);
                            _scheduleDayRepeateRuleRepository.Save(selectedRepeateRule);
                        }
                    }
                }
            }

            // Assigning the property raises IsEnable, and a null model makes InitializeData clear
            // the timeline.
            _scheduleDayModel = scheduleDayModel;

            //update data or clear timeline
            InitializeData();
        }
        /// <summary>
        /// Compares references, so only a different model object passes, and null to null is
        /// filtered out.
        /// </summary>
        public bool canScheduleDayChanged(ScheduleDayModel scheduleDayModel)
        {
            return _scheduleDayModel != scheduleDayModel;
        }

        #region map functions

        /// <summary>
        /// Converts an event's position back to an offset from MinDateTime. For example, a start at
        /// 10:15 with MinDateTime at 08:00 gives 8100 seconds. The Tag object itself is updated and
        /// returned.
        /// </summary>
        private ShiftInScheduleDayModel eventToShiftInScheduleDayModel(TimelineEvent timelineEvent)
        {
            var shift = (ShiftInScheduleDayModel)timelineEvent.Tag;
            shift.StartFromInSeconds = (long)new TimeSpan(timelineEvent.StartDate.Ticks - TimeLine.MinDateTime.Ticks).TotalSeconds;
            return shift;
        }

        private ScheduleInScheduleDayModel eventToScheduleInScheduleDayModel(TimelineEvent timelineEvent)
        {
            var schedule = (ScheduleInScheduleDayModel)timelineEvent.Tag;
            schedule.StartFromInSeconds = (long)new TimeSpan(timelineEvent.StartDate.Ticks - TimeLine.MinDateTime.Ticks).TotalSeconds;
            return schedule;
        }

        /// <summary>
        /// Like the shift mapping, but points also store their end. For example, 10:15–10:25 gives
        /// StartTime 8100 and EndTime 8700.
        /// </summary>
        private PointInScheduleDayModel eventToPointInScheduleDayModel(TimelineEvent timelineEvent)
        {
            var point = (PointInScheduleDayModel)timelineEvent.Tag;
            point.StartTime = (long)new TimeSpan(timelineEvent.StartDate.Ticks - TimeLine.MinDateTime.Ticks).TotalSeconds;
            point.EndTime = (long)new TimeSpan(timelineEvent.EndDate.Ticks - TimeLine.MinDateTime.Ticks).TotalSeconds;
            return point;
        }

        #endregion

        #region Save DB
        private void saveScheduleDay()
        {
            _scheduleDayRepository.Save(_scheduleDayModel.ScheduleDayModelToEntity());
        }

        /// <summary>
        /// Each of these save helpers first deletes every stored row of its kind for this day, then
        /// saves one row per matching timeline event, so storage ends up mirroring the timeline.
        /// </summary>
        private void saveShiftInScheduleDay()
        {
            _shiftInScheduleDayRepository.DeleteAllByScheduleDayId(_scheduleDayModel.Id);

            IEnumerable<TimelineEvent> events = TimeLine.TimelineEvents.Where(it => it.Tag is ShiftInScheduleDayModel);
            foreach (TimelineEvent item in events)
            {
                _shiftInScheduleDayRepository.Save(eventToShiftInScheduleDayModel(item).ShiftInScheduleDayModelToEntity());
            }
        }

        private void saveScheduleInScheduleDay()
        {
            _scheduleInScheduleDayRepository.DeleteAllByScheduleDayId(_scheduleDayModel.Id);

            IEnumerable<TimelineEvent> events = TimeLine.TimelineEvents.Where(it => it.Tag is ScheduleInScheduleDayModel);
            foreach (TimelineEvent item in events)
            {
                _scheduleInScheduleDayRepository.Save(eventToScheduleInScheduleDayModel(item).ScheduleInScheduleDayToEntity());
            }
        }

        private void savePointInScheduleDay()
        {
            _pointInScheduleDayRepository.DeleteAllByScheduleDayId(_scheduleDayModel.Id);

            IEnumerable<TimelineEvent> events = TimeLine.TimelineEvents.Where(it => it.Tag is PointInScheduleDayModel);
            foreach (TimelineEvent item in events)
            {
                _pointInScheduleDayRepository.Save(eventToPointInScheduleDayModel(item).PointInScheduleDayToEntity());
            }
        }

        #endregion

        #region drag n drop
        /// <summary>
        /// Only shifts, schedules and point infos get a highlight and a move effect. Any other
        /// dragged data gets neither here.
        /// </summary>
        public void DragOver(DropInfo dropInfo)
        {
            if (dropInfo.Data is ShiftModel || dropInfo.Data is ScheduleModel || dropInfo.Data is PointInfoModel)
            {
                dropInfo.DropTargetAdorner = GongSolutions.Wpf.DragDrop.DropTargetAdorners.Highlight;
                dropInfo.Effects = DragDropEffects.Move;
            }
        }

        public void DragOut(DropInfo dropInfo)
        {
            
        }

        public DateTime? _DragOverTime { get; set; }

        /// <summary>
        /// Turns a drop into a timeline event. The drop time comes from the mouse X position, the
        /// event is snapped to whole minutes, kept inside MinDateTime plus 24 hours, and nudged
        /// clear of overlaps by canLocateEvent. A rejected drop adds nothing.
        /// </summary>
        public void Drop(DropInfo dropInfo)
        {
            if (_scheduleDayModel == null)
            {
                MessageBox.Show("Необходимо создать График обходов");
                return;
            }
            // The mouse is captured only while reading its position relative to the timeline.
            TimeLine.CaptureMouse();

            //get timeline position in time
            Point position = Mouse.GetPosition(TimeLine);
            double timeLinePosition = position.X;

            // The X pixel offset is converted to a time span measured from the main band's first
            // visible time.
            TimeSpan timeSpan = TimeLine.MainBand.M_calc.PixelsToTimeSpan(timeLinePosition);

            TimeLine.ReleaseMouseCapture();

            //align snapping
            List<TimelineEvent> events = TimeLine.TimelineEvents;

            // Existing events are truncated, not rounded, to whole minutes, so overlap checks
            // compare minute values. For example, 09:14:45 becomes 09:14:00.
            events.ForEach(it => it.StartDate = new DateTime(it.StartDate.Year, it.StartDate.Month, it.StartDate.Day,
                it.StartDate.Hour, it.StartDate.Minute, 0));
            events.ForEach(it => it.EndDate = new DateTime(it.EndDate.Year, it.EndDate.Month, it.EndDate.Day,
                it.EndDate.Hour, it.EndDate.Minute, 0));

            //create new event 
            var newEvent = new TimelineEvent();
            if (dropInfo.Data is ShiftModel)
            {
                //create timeline event
                ShiftModel shift = (ShiftModel)dropInfo.Data;

                newEvent.Title = shift.Name;
                newEvent.Description = shift.Description;
                newEvent.IsDuration = true;
                // Start and end are each truncated to whole minutes after adding the drop offset.
                newEvent.StartDate = TimeLine.MainBand.M_calc.MinVisibleDateTime + timeSpan;
                newEvent.StartDate = new DateTime(newEvent.StartDate.Year, newEvent.StartDate.Month, newEvent.StartDate.Day, newEvent.StartDate.Hour, newEvent.StartDate.Minute, 0);
                newEvent.EndDate = TimeLine.MainBand.M_calc.MinVisibleDateTime + timeSpan + shift.Duration;
                newEvent.EndDate = new DateTime(newEvent.EndDate.Year, newEvent.EndDate.Month, newEvent.EndDate.Day, newEvent.EndDate.Hour, newEvent.EndDate.Minute, 0);

                // An event that starts too early slides to MinDateTime, and one that ends past
                // MinDateTime plus one day slides back to end there. With MinDateTime at 08:00, a
                // 2-hour shift dropped at 07:50 becomes 08:00–10:00, and one dropped at 07:00 the
                // next day becomes 06:00–08:00.
                if (newEvent.StartDate < TimeLine.MinDateTime)
                {
                    newEvent.StartDate = TimeLine.MinDateTime;
                    newEvent.EndDate = TimeLine.MinDateTime + shift.Duration;
                }
                else if (newEvent.EndDate > TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0))
                {
                    newEvent.EndDate = TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0);
                    newEvent.StartDate = newEvent.EndDate - shift.Duration;
                }

                newEvent.EventColor = "Red";
                newEvent.HeightOverride = 100;
                newEvent.Tag = new ShiftInScheduleDayModel
                {
                    ScheduleDayId = _scheduleDayModel.Id,
                    ShiftModel = shift,
                    StartFromInSeconds = (long)new TimeSpan(newEvent.StartDate.Ticks - TimeLine.MinDateTime.Ticks).TotalSeconds
                };
            }
            else if (dropInfo.Data is ScheduleModel)
            {
                //create timeline event
                ScheduleModel schedule = (ScheduleModel)dropInfo.Data;

                newEvent.Title = schedule.Name;
                newEvent.Description = schedule.Description;
                newEvent.IsDuration = true;
                newEvent.StartDate = TimeLine.MainBand.M_calc.MinVisibleDateTime + timeSpan;
                newEvent.StartDate = new DateTime(newEvent.StartDate.Year, newEvent.StartDate.Month, newEvent.StartDate.Day, newEvent.StartDate.Hour, newEvent.StartDate.Minute, 0);
                newEvent.EndDate = TimeLine.MainBand.M_calc.MinVisibleDateTime + timeSpan + schedule.Duration;
                newEvent.EndDate = new DateTime(newEvent.EndDate.Year, newEvent.EndDate.Month, newEvent.EndDate.Day, newEvent.EndDate.Hour, newEvent.EndDate.Minute, 0);

                if (newEvent.StartDate < TimeLine.MinDateTime)
                {
                    newEvent.StartDate = TimeLine.MinDateTime;
                    newEvent.EndDate = TimeLine.MinDateTime + schedule.Duration;
                }
                else if (newEvent.EndDate > TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0))
                {
                    newEvent.EndDate = TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0);
                    newEvent.StartDate = newEvent.EndDate - schedule.Duration;
                }

                newEvent.EventColor = "Red";
                newEvent.HeightOverride = 100;
                newEvent.Tag = new ScheduleInScheduleDayModel
                {
                    ScheduleDayId = _scheduleDayModel.Id,
                    ScheduleModel = schedule,
                    StartFromInSeconds = (long)new TimeSpan(newEvent.StartDate.Ticks - TimeLine.MinDateTime.Ticks).TotalSeconds
                };
            }
            else if (dropInfo.Data is PointInfoModel)
            {
                //create timeline event
                PointInfoModel point = (PointInfoModel)dropInfo.Data;
                // Points have no duration of their own and always get a 10-minute event.
                PointInScheduleDayModel pointModel = new PointInScheduleDayModel
                {
                    ScheduleDayId = _scheduleDayModel.Id,
                    MarkId = point.MarkId,
                };

                newEvent.Title = pointModel.MarkId;
                newEvent.Description = pointModel.MarkDescription;
                newEvent.IsDuration = true;
                newEvent.StartDate = TimeLine.MainBand.M_calc.MinVisibleDateTime + timeSpan;
                newEvent.StartDate = new DateTime(newEvent.StartDate.Year, newEvent.StartDate.Month, newEvent.StartDate.Day, newEvent.StartDate.Hour, newEvent.StartDate.Minute, 0);
                newEvent.EndDate = TimeLine.MainBand.M_calc.MinVisibleDateTime + timeSpan + new TimeSpan(0, 0, 10, 0);
                newEvent.EndDate = new DateTime(newEvent.EndDate.Year, newEvent.EndDate.Month, newEvent.EndDate.Day, newEvent.EndDate.Hour, newEvent.EndDate.Minute, 0);

                if (newEvent.StartDate < TimeLine.MinDateTime)
                {
                    newEvent.StartDate = TimeLine.MinDateTime;
                    newEvent.EndDate = TimeLine.MinDateTime + new TimeSpan(0, 0, 10, 0);
                }
                else if (newEvent.EndDate > TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0))
                {
                    newEvent.EndDate = TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0);
                    newEvent.StartDate = newEvent.EndDate - new TimeSpan(0, 0, 10, 0);
                }

                newEvent.EventColor = "Red";
                newEvent.HeightOverride = 100;
                // These values come from SecondsBetween against _startDate, while the map
                // functions measure from MinDateTime. The next call to TimeLineOnTimelineUpdated
                // overwrites both from MinDateTime.
                pointModel.StartTime = newEvent.StartDate.SecondsBetween(_startDate);
                pointModel.EndTime = newEvent.EndDate.SecondsBetween(_startDate);
                newEvent.Tag = pointModel;
            }

            // canLocateEvent may move newEvent. Only a located event is added to the shared list
            // and shown again.
            if (!canLocateEvent(events, newEvent))
            {
                MessageBox.Show("График маршрутов не могут пересекаться");
            }
            else
            {
                events.Add(newEvent);
                TimeLine.ResetEvents(events, true);
            }
        }

        /// <summary>
        /// Decides whether newEvent can be placed, moving it slightly when it barely overlaps the
        /// first overlapping event found in list order. It returns false without moving it when the
        /// move would leave the day window or still overlap.
        /// </summary>
        private bool canLocateEvent(List<TimelineEvent> events, TimelineEvent newEvent)
        {
            // пересекается с другими
            if (events.Any(it => it.EndDate > newEvent.EndDate && it.StartDate < newEvent.EndDate))
            {
                // Case 1: an existing event starts before newEvent ends and ends after it. The new
                // event is moved earlier by the overlap so that it ends where that event starts.
                TimelineEvent eventWithIntersection =
                    events.First(it => it.EndDate > newEvent.EndDate && it.StartDate < newEvent.EndDate);

                TimeSpan delta = newEvent.EndDate - eventWithIntersection.StartDate;
                DateTime newNewEventEndDate = newEvent.EndDate - delta;

                DateTime newNewEventStartDate = newEvent.StartDate - delta;
                if (newNewEventStartDate < TimeLine.MinDateTime)
                {
                    return false;
                }
                else if (newNewEventEndDate > TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0))
                {
                    return false;
                }
                else if (events.Any(it => it.EndDate > newNewEventStartDate && it.StartDate < newNewEventEndDate))
                {
                    return false;
                }
                else if (delta <= new TimeSpan(0, 0, 10, 0))
                {
                    // Moving earlier is allowed only up to 10 minutes. For example, new
                    // 09:00–10:00 against existing 09:55–11:00 gives a delta of 5 minutes, so the
                    // new event becomes 08:55–09:55 if that slot is free.
                    newEvent.EndDate = newNewEventEndDate;
                    newEvent.StartDate = newNewEventStartDate;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // пересекается с другими
            if (events.Any(it => it.EndDate > newEvent.StartDate && it.StartDate < newEvent.StartDate))
            {
                // Case 2: an existing event starts before newEvent starts and ends after that
                // start. The new event is moved later so that it begins where that event ends.
                TimelineEvent eventWithIntersection =
                    events.First(it => it.EndDate > newEvent.StartDate && it.StartDate < newEvent.StartDate);

                TimeSpan delta = eventWithIntersection.EndDate - newEvent.StartDate;
                DateTime newNewEventEndDate = newEvent.EndDate + delta;

                DateTime newNewEventStartDate = newEvent.StartDate + delta;
                if (newNewEventStartDate < TimeLine.MinDateTime)
                {
                    return false;
                }
                else if (newNewEventEndDate > TimeLine.MinDateTime + new TimeSpan(1, 0, 0, 0))
                {
                    return false;
                }
                else if (events.Any(it => it.EndDate > newNewEventStartDate && it.StartDate < newNewEventEndDate))
                {
                    return false;
                }
                else if (delta <= new TimeSpan(0, 0, 25, 0))
                {
                    // Moving later is allowed up to 25 minutes. For example, existing 08:00–09:20
                    // against new 09:00–10:00 gives a delta of 20 minutes, so the new event
                    // becomes 09:20–10:20.
                    newEvent.EndDate = newNewEventEndDate;
                    newEvent.StartDate = newNewEventStartDate;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // An event inside newEvent, or on the same minutes, overlaps it too. Events that start
            // exactly when another ends do not count as overlapping, because every comparison is
            // strict.
            return !events.Any(it => it.EndDate > newEvent.StartDate && it.StartDate < newEvent.EndDate);
        }
        
        #endregion
    }
}
