/*
 * Keeps the schedule days of the currently chosen facility, reloading them whenever a
 * FacilityChangedEvent arrives. Each reload recreates the repositories over
 * DBManager.VoyageEntities and copies the facility's ScheduleDayModels into the observable list.
 * Selection changes are published as ScheduleDayChangedEvent. Commands add or edit a day through a
 * modal CreateScheduleDayView, delete a day with its dependent rows in several committed steps, or
 * save all days. Saving rewrites each day's shift, schedule and point link rows and then saves the
 * days themselves. The class also acts as a drag source for the list items.
 */
using GongSolutions.Wpf.DragDrop;
using Microsoft.Practices.Prism.Events;
using Model.Repository.Implementation;
using Model.Repository.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VoyageWPF.DB;
using VoyageWPF.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.View.EditView;
using VoyageWPF.ViewModel.EditViewModel;

namespace VoyageWPF.ViewModel
{
    internal class ScheduleDayListViewModel : ViewModelBase, IDragSource
    {
        #region Fields=========================================================================
        /// <summary>
        /// The repository fields are created together in InitializeScheduleDays over the shared
        /// VoyageEntities context and stay null until that runs.
        /// </summary>
        private IScheduleDayRepository _scheduleDayRepository;
        private IShiftInScheduleDayRepository _shiftInScheduleDayRepository;
        private IScheduleInScheduleDayRepository _scheduleInScheduleDayRepository;
        private IPointInScheduleDayRepository _pointInScheduleDayRepository;
        private IScheduleDayRepeateRuleRepository _scheduleDayRepeateRuleRepository;
        private IRepeateRuleRepository _repeateRuleRepository;

        /// <summary>
        /// Set only by facilityChangedExecute. The day list and this facility's ScheduleDayModels
        /// are kept holding the same days.
        /// </summary>
        private FacilityModel _selectedFacility;
        private ObservableCollection<ScheduleDayModel> _scheduleDayList;
        private ScheduleDayModel _selectedScheduleDay;
        #endregion=============================================================================

        public ScheduleDayListViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            #region Commands==================================================================
            AddScheduleCommand = new RelayCommand(addScheduleExecute, canAddScheduleExecute);
            EditScheduleCommand = new RelayCommand(editScheduleExecute, canEditScheduleExecute);
            DeleteScheduleCommand = new RelayCommand(deleteScheduleExecute, canEditScheduleExecute);
            SaveChanges = new RelayCommand(saveChangesExecute, canSaveChangesExecute);
            #endregion=========================================================================

            // Prism runs the handler on the UI thread. Passing false for
            // keepSubscriberReferenceAlive holds this view model by a weak reference.
            EventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread, false);
        }

        public ObservableCollection<ScheduleDayModel> ScheduleDayList
        {
            get
            {
                return _scheduleDayList;
            }
            set
            {
                _scheduleDayList = value;
                RaisePropertyChanged(() => ScheduleDayList);
            }
        }

        public ScheduleDayModel SelectedScheduleDay
        {
            get
            {
                return _selectedScheduleDay;
            }
            set
            {
                // Publishes before storing, even for null or an unchanged value. It raises no
                // PropertyChanged itself, so callers that need the view refreshed raise it
                // separately.
                EventAggregator.GetEvent<ScheduleDayChangedEvent>().Publish(value);
                _selectedScheduleDay = value;
            }
        }

        #region AddScheduleDayCommand
        public ICommand AddScheduleCommand
        {
            get;
            set;
        }

        private void addScheduleExecute(object obj)
        {
            // Without a facility the new day would have no owner, so the user gets a message and
            // nothing is created.
            if (_selectedFacility == null)
            {
                MessageBox.Show("Необходимо выбрать объект для которого создается График обходов");
                return;
            }
            var scheduleDayView = new CreateScheduleDayView();
            // The dialog edits a throwaway model; only Name and Description are read back into a
            // new model with empty link lists and the current facility.
            var createScheduleDayViewModel = new CreateScheduleDayViewModel(new ScheduleDayModel());
            scheduleDayView.DataContext = createScheduleDayViewModel;
            scheduleDayView.ShowDialog();

            if (createScheduleDayViewModel.IsNormalClosed)
            {
                _scheduleDayList.Add(new ScheduleDayModel() { Name = createScheduleDayViewModel.Name,
                                                              Description = createScheduleDayViewModel.Description,
                                                              ShiftInScheduleDayModels = new List<ShiftInScheduleDayModel>(),
                                                              ScheduleInScheduleDayModels = new List<ScheduleInScheduleDayModel>(),
                                                              PointInScheduleDayModels = new List<PointInScheduleDayModel>(),
                                                              Facility = _selectedFacility});
                var newSchedule = _scheduleDayList.Last();
                // The default rules take the Id the new, still unsaved model has at this point.
                newSchedule.RepeateRules = new List<RepeateRuleModel>(RepeateRuleModel.GetDefaultItems(newSchedule.Id));
                // Going through the property publishes ScheduleDayChangedEvent for the new day.
                SelectedScheduleDay = ScheduleDayList.Last();
                // The facility gets a copy, not the observable list, so later changes must be
                // mirrored by hand, as deleteScheduleExecute also does.
                _selectedFacility.ScheduleDayModels = new List<ScheduleDayModel>(_scheduleDayList);
                RaisePropertyChanged(() => ScheduleDayList);
                RaisePropertyChanged(() => SelectedScheduleDay);
            }
        }

        private bool canAddScheduleExecute(object obj)
        {
            return DBManager.IsConnected;
        }
        #endregion

        #region EditScheduleDayCommand
        public ICommand EditScheduleCommand
        {
            get;
            set;
        }

        private void editScheduleExecute(object obj)
        {
            var scheduleDayView = new CreateScheduleDayView();
            // Unlike add, the dialog receives the selected model itself. Name and Description are
            // copied back only after a normal close.
            var createScheduleDayViewModel = new CreateScheduleDayViewModel(_selectedScheduleDay);
            scheduleDayView.DataContext = createScheduleDayViewModel;
            scheduleDayView.ShowDialog();

            if (createScheduleDayViewModel.IsNormalClosed)
            {
                _selectedScheduleDay.Name = createScheduleDayViewModel.Name;
                _selectedScheduleDay.Description = createScheduleDayViewModel.Description;
                // Same items in a new collection; replacing the instance makes bound lists re-read
                // every row, so the edited name shows.
                ScheduleDayList = new ObservableCollection<ScheduleDayModel>(ScheduleDayList);
                RaisePropertyChanged(() => ScheduleDayList);
            }
        }

        private bool canEditScheduleExecute(object obj)
        {
            // Also gates DeleteScheduleCommand, so delete never runs without a selected day.
            return !(SelectedScheduleDay == null);
        }
        #endregion

        #region DeleteScheduleDayCommand
        public ICommand DeleteScheduleCommand
        {
            get;
            set;
        }

        private void deleteScheduleExecute(object obj)
        {
            // Published first, so its subscribers run before any rows of this day are removed.
            EventAggregator.GetEvent<SaveChangesEvent>().Publish(null);
            // Child link tables are cleared and committed one at a time before the day row itself
            // goes.
            _shiftInScheduleDayRepository.DeleteAllByScheduleDayId(SelectedScheduleDay.Id);
            DBManager.SaveChanges();
            _scheduleInScheduleDayRepository.DeleteAllByScheduleDayId(SelectedScheduleDay.Id);
            DBManager.SaveChanges();
            _pointInScheduleDayRepository.DeleteAllByScheduleDayId(SelectedScheduleDay.Id);
            DBManager.SaveChanges();

            var dateRecordRepository = new DateRecordRepository(DBManager.VoyageEntities);
            var allRuleByScheduleDayId = _repeateRuleRepository.GetAllByScheduleDayId(SelectedScheduleDay.Id);
            // DateRecord rows hang off the repeat rules, so they must go before the rules are
            // deleted below.
            foreach(var rule in allRuleByScheduleDayId) // удаление всех записей из DateRecord
            {
                // Uses the rule ids fetched above, so this must run before the rules are deleted.
                dateRecordRepository.DeleteAllByRepeateRule(rule.Id);
            }
            _scheduleDayRepeateRuleRepository.DeleteAllByScheduleDayId(SelectedScheduleDay.Id);
            DBManager.SaveChanges();

            // Runs only after the schedule-day/rule links and the date records that refer to these
            // rules are gone.
            _repeateRuleRepository.DeleteByScheduleDayId(SelectedScheduleDay.Id);
            DBManager.SaveChanges();

            // The model is mapped to an entity so the repository can remove the row.
            _scheduleDayRepository.Delete(ModelMapper.ScheduleDayModelToEntity(SelectedScheduleDay));
            DBManager.SaveChanges();

            var deletedScheduleDay = SelectedScheduleDay;
            ScheduleDayList.Remove(SelectedScheduleDay);
            // Assigns the field directly, bypassing the setter, so the event is published
            // explicitly next. PropertyChanged for SelectedScheduleDay is not raised.
            _selectedScheduleDay = ScheduleDayList.FirstOrDefault();
            EventAggregator.GetEvent<ScheduleDayChangedEvent>().Publish(_selectedScheduleDay);
            // Keeps the facility's own list in step with the view list.
            _selectedFacility.ScheduleDayModels.Remove(deletedScheduleDay);
            RaisePropertyChanged(() => ScheduleDayList);
        }
        #endregion

        #region SaveChanges
        public ICommand SaveChanges
        {
            get;
            set;
        }

        private void saveChangesExecute(object obj)
        {
            // The link rows are rewritten before the day entities are saved.
            saveShiftInScheduleDay();
            foreach (var scheduleDay in ScheduleDayList)
            {
                _scheduleDayRepository.Save(ModelMapper.ScheduleDayModelToEntity(scheduleDay));
            }
        }

        private bool canSaveChangesExecute(object obj)
        {
            // False before the first facility change and for a facility with no days.
            return ScheduleDayList != null && ScheduleDayList.Any();
        }
       
        private void saveShiftInScheduleDay()
        {
            foreach (var scheduleDay in ScheduleDayList)
            {
                // Delete-then-reinsert for each link table: a link dropped from a model list is
                // also dropped from the database, and an empty list clears the table for that day.
                _shiftInScheduleDayRepository.DeleteAllByScheduleDayId(scheduleDay.Id);
                foreach (var shiftInScheduleDay in scheduleDay.ShiftInScheduleDayModels)
                {
                    _shiftInScheduleDayRepository.Save(ModelMapper.ShiftInScheduleDayModelToEntity(shiftInScheduleDay));
                }

                _scheduleInScheduleDayRepository.DeleteAllByScheduleDayId(scheduleDay.Id);
                foreach (var sidModel in scheduleDay.ScheduleInScheduleDayModels)
                {
                    _scheduleInScheduleDayRepository.Save(ModelMapper.ScheduleInScheduleDayToEntity(sidModel));
                }

                _pointInScheduleDayRepository.DeleteAllByScheduleDayId(scheduleDay.Id);
                foreach (var pidModel in scheduleDay.PointInScheduleDayModels)
                {
                    _pointInScheduleDayRepository.Save(ModelMapper.PointInScheduleDayToEntity(pidModel));
                }
            }
        }
        #endregion

        public void InitializeScheduleDays()
        {
            // Recreated on every facility change, so every repository shares the current
            // VoyageEntities context.
            _scheduleDayRepository = new ScheduleDayRepository(DBManager.VoyageEntities);
            _shiftInScheduleDayRepository = new ShiftInScheduleDayRepository(DBManager.VoyageEntities);
            _scheduleInScheduleDayRepository = new ScheduleInScheduleDayRepository(DBManager.VoyageEntities);
            _pointInScheduleDayRepository = new PointInScheduleDayRepository(DBManager.VoyageEntities);
            _scheduleDayRepeateRuleRepository = new ScheduleDayRepeateRuleRepository(DBManager.VoyageEntities);
            _repeateRuleRepository = new RepeateRuleRepository(DBManager.VoyageEntities);

            // With no facility the list is emptied and the setter publishes a null
            // ScheduleDayChangedEvent.
            if (_selectedFacility == null)
            {
                ScheduleDayList = new ObservableCollection<ScheduleDayModel>();
                SelectedScheduleDay = null;
                return;
            }

            var scheduleDays = _selectedFacility.ScheduleDayModels;
            // Filled through the backing field, so bindings still hold the old instance until the
            // single ScheduleDayList notice at the end.
            _scheduleDayList = new ObservableCollection<ScheduleDayModel>();
            foreach (var scheduleDay in scheduleDays)
            {
                _scheduleDayList.Add(scheduleDay);
            }

            // Publishes the first day, or null when the facility has none.
            SelectedScheduleDay = ScheduleDayList.FirstOrDefault();
            RaisePropertyChanged(() => SelectedScheduleDay);
            RaisePropertyChanged(() => ScheduleDayList);
        }

        private void facilityChangedExecute(FacilityModel facilityModel)
        {
            _selectedFacility = facilityModel;
            InitializeScheduleDays();
        }

        public void StartDrag(DragInfo dragInfo)
        {
            // Both copy and move are offered, leaving the choice to the drop target. The payload
            // is the item under the pointer.
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move;
            dragInfo.Data = dragInfo.SourceItem;
        }
    }
}
