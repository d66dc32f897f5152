/*
 * Lists the schedules (routes) of the facility chosen elsewhere in the UI, and lets the user add,
 * edit, delete, save and auto-generate them. A FacilityChangedEvent sets the current facility and
 * reloads the list through InitializeSchedules, which also creates the repositories that saving
 * and deleting use. Selection changes go out as ScheduleChangedEvent, and deletion is requested
 * through DeleteScheduleFromListEvent rather than done here. Generated schedules turn recorder
 * event records into schedule points timed in seconds from the first record, and their mark ids
 * are published as AddPointInfoEvent. The class also acts as a drag source for its items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GongSolutions.Wpf.DragDrop;
using MSCompactDBModel;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;
using Model.Repository.Interfaces;
using VoyageWPF.Events;
using VoyageWPF.View.EditView;
using VoyageWPF.ViewModel.EditViewModel;
using System.Windows;
using Model.Repository.Implementation;
using System.Windows.Input;
using VoyageWPF.DataAccess;
using VoyageWPF.DB;
using Model.Repository;
using Unity;
using VoyageWPF.Model.Mappers;
using System.Windows.Threading;

namespace VoyageWPF.ViewModel
{
    class SchedulePointListViewModel : ViewModelBase, IDragSource
    {
   

        /// <summary>
        /// Both repositories stay null until a facility has been received, because
        /// InitializeSchedules creates them.
        /// </summary>
        private IScheduleRepository _scheduleRepository = null;
        private ISchedulePointRepository _schedulePointRepository = null;

        private FacilityModel _selectedFacility = null;
        private ObservableCollection<ScheduleModel> _scheduleList = null;
        ScheduleModel _selectedSchedule = null;

        /// <summary>
        /// Shared singleton, also queried by the generate command's can-execute check.
        /// </summary>
        private readonly RouteRecorderDevicesManager routeManager = RouteRecorderDevicesManager.Instance;

        public SchedulePointListViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {

            #region commands init

            AddScheduleCommand = new RelayCommand(addScheduleExecute, canAddScheduleExecute);
            EditScheduleCommand = new RelayCommand(editScheduleExecute, canEditScheduleExecute);
            DeleteScheduleCommand = new RelayCommand(deleteScheduleExecute, canEditScheduleExecute);
            SaveChanges = new RelayCommand(saveChangesExecute, canSaveChangesExecute);
            GenerateScheduleCommand = new RelayCommand(generateScheduleCommandExecute, canGenerateScheduleCommandExecute);
            CreateScheduleByPointListCommand = new RelayCommand(createScheduleByPointListCommandExecute, canCreateScheduleByPointListCommandExecute);
            #endregion

            #region events subscription

            // Handled on the UI thread, since the handler rebuilds bound collections. Passing
            // false makes Prism hold only a weak reference, so the subscription does not keep this
            // view model alive.
            EventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread, false);
            #endregion
        }

        #region public properties

        public ObservableCollection<ScheduleModel> ScheduleList
        {
            get { return _scheduleList; }
            set
            {
                _scheduleList = value;
            }
        }
        public ScheduleModel SelectedSchedule
        {
            set
            {
                // Publishes only on a real change, and before the field is updated, so subscribers
                // get the new schedule, or null when the list is empty.
                if (value != _selectedSchedule) EventAggregator.GetEvent<ScheduleChangedEvent>().Publish(value);

                _selectedSchedule = value;
                RaisePropertyChanged(() => SelectedSchedule);
            }
            get { return _selectedSchedule; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Removes the schedule entity first, then picks the first remaining item (null if none),
        /// which publishes a selection change. Then it deletes each of the removed schedule's
        /// points, one repository call per point.
        /// </summary>
        public void DeleteSchedule(ScheduleModel scheduleModel)
        {
            _scheduleRepository.Delete(scheduleModel.ScheduleModelToEntity());

            ScheduleList.Remove(scheduleModel);
            SelectedSchedule = ScheduleList.FirstOrDefault();

            foreach (SchedulePointModel pointModel in scheduleModel.SchedulePoints)
            {
                _schedulePointRepository.Delete(pointModel.SchedulePointModelToEntity());
            }
        }

        #endregion

        #region AddScheduleCommand

        public ICommand AddScheduleCommand { get; set; }
        private void addScheduleExecute(Object obj)
        {
            // The command is normally disabled without a facility, so this branch mainly guards a
            // direct call.
            if (_selectedFacility == null)
            {
                MessageBox.Show("Необходимо выбрать объект для которого создается маршрут");
            }
            else
            {

                CreateScheduleView createScheduleView = new CreateScheduleView();
                CreateScheduleViewModel createScheduleViewModel = new CreateScheduleViewModel(new ScheduleModel());



                createScheduleView.DataContext = createScheduleViewModel;
                // Modal; control returns here only after the dialog closes, and IsNormalClosed
                // tells confirm from cancel.
                createScheduleView.ShowDialog();

                if (createScheduleViewModel.IsNormalClosed)
                {
                    // The new schedule gets a default 3-hour duration and exists only in memory
                    // until SaveChanges writes it.
                    _scheduleList.Add(new ScheduleModel()
                    { 
                        Name = createScheduleViewModel.Name,
                        Description = createScheduleViewModel.Description,
                        Duration = new TimeSpan(3,0,0),
                        FacilityModel = _selectedFacility
                    });
                    SelectedSchedule = ScheduleList.Last();
                    RaisePropertyChanged(() => ScheduleList);
                    RaisePropertyChanged(()=> SelectedSchedule);
                }
            }
        }
        private bool canAddScheduleExecute(Object obj)
        {

            return DBManager.IsConnected && _selectedFacility != null;
        }
        #endregion

        #region EditScheduleCommand

        public ICommand EditScheduleCommand { get; set; }
        private void editScheduleExecute(Object obj)
        {
            CreateScheduleView createScheduleView = new CreateScheduleView();
            // The dialog receives the selected schedule itself, but only Name and Description are
            // copied back, and only on a normal close.
            CreateScheduleViewModel createScheduleViewModel = new CreateScheduleViewModel(_selectedSchedule);


            createScheduleView.DataContext = createScheduleViewModel;
            createScheduleView.ShowDialog();

            if (createScheduleViewModel.IsNormalClosed)
            {
                _selectedSchedule.Name = createScheduleViewModel.Name;
                _selectedSchedule.Description = createScheduleViewModel.Description;
                // Replaces the list with a new collection holding the same items, so bindings get
                // a new instance and re-read the edited values.
                ScheduleList = new ObservableCollection<ScheduleModel>(ScheduleList);

                RaisePropertyChanged(() => ScheduleList);
            }
        }
        private bool canEditScheduleExecute(Object obj)
        {

            // Shared by both the edit and delete commands.
            return SelectedSchedule != null;
        }
        #endregion

        #region DeleteScheduleCommand

        public ICommand DeleteScheduleCommand { get; set; }
        private void deleteScheduleExecute(Object obj)
        {
            // Only announces the request; the list changes only when a subscriber acts on it, e.g.
            // through DeleteSchedule.
            EventAggregator.GetEvent<DeleteScheduleFromListEvent>().Publish(SelectedSchedule);
            RaisePropertyChanged(() => ScheduleList);
        }

        #endregion

        #region GenerateScheduleCommand

        public ICommand GenerateScheduleCommand { get; set; }
        private void generateScheduleCommandExecute(Object obj)
        {
            // Takes only the new records from the latest recorder file; can-execute has already
            // checked that such a file exists.
            var lastFileInfo = routeManager.GetLatestFileInfoWithNewRecords();
            DifferenceEngine.DiffList<EventWPFModel> records = lastFileInfo.NewEventModels;

            ScheduleModel generateSchedule = new ScheduleModel()
            {
                Name = "Сгенерированный маршрут",
                FacilityModel = _selectedFacility
            };
            // The span is measured between the last and the first record in list order.
            var timeDifference = records.Last().RecTime - records.First().RecTime;

            // Spans of 12 hours or more are rejected before anything is added to the list.
            if (timeDifference >= new TimeSpan(12, 0, 0))
            {
                MessageBox.Show(@"Не удалось сгенирировать маршрут, так как записи событий для генерации лежат в слишком большом промежутке времени. Прочитайте справочную информацию по генерации маршрутов.");
                return;
            }

            if (timeDifference > new TimeSpan(00, 20, 00))
            {
                generateSchedule.Duration = timeDifference;
            }

            else
            {
                // Rounds short spans up to the next 10-minute step. For example, 13.5 min gives
                // 13.5 + (10 − 3.5) = 20 min. An exact multiple still goes up a step: 10 min gives
                // 20, and 0 gives 10.
                generateSchedule.Duration = new TimeSpan(0, 0,(int)(timeDifference.TotalMinutes + (10 - timeDifference.TotalMinutes % 10)),0);
            }

            DateTime firstTime = records.First().RecTime;
            foreach (EventWPFModel record in records)
            {
                generateSchedule.SchedulePoints.Add(new SchedulePointModel()
                {
                    ScheduleId = generateSchedule.Id,
                    MarkId = record.MarkId,
                    StartTime = (long)(record.RecTime - firstTime).TotalSeconds,
                    EndTime = (long)(record.RecTime - firstTime).TotalSeconds + 600
                });
            }
            ScheduleList.Add(generateSchedule);
            SelectedSchedule = generateSchedule;

            // Mark ids are published newest first, whatever order the records came in.
            EventAggregator.GetEvent<AddPointInfoEvent>().Publish(records.OrderByDescending(it=>it.RecTime).Select(it=> new PointInfoModel{MarkId = it.MarkId}));

        }
        private bool canGenerateScheduleCommandExecute(Object obj)
        {

            // Asks the recorder manager for the latest file on each evaluation, so the command
            // turns on as soon as new records appear.
            return RouteRecorderInfoManager.Instance.IsConnected && DBManager.IsConnected && _selectedFacility != null &&
                   routeManager.GetLatestFileInfoWithNewRecords() != null;
        }



        #endregion

        #region CreateScheduleByPointListCommand

        public ICommand CreateScheduleByPointListCommand { get; set; }
        private void createScheduleByPointListCommandExecute(Object obj)
        {
            SelectPointInfoFromEventsView selectPointInfoFromEventsView = new SelectPointInfoFromEventsView();
            SelectPointInfoFromEventsViewModel selectPointInfoFromEventsViewModel = new SelectPointInfoFromEventsViewModel(EventAggregator);

            selectPointInfoFromEventsView.DataContext = selectPointInfoFromEventsViewModel;
            selectPointInfoFromEventsView.ShowDialog();


            if (selectPointInfoFromEventsViewModel.IsNormalClosed)
            {
                List<EventWPFModel> records = selectPointInfoFromEventsViewModel.SelectedPoints;
                // Reversed in place, so the records' first element becomes the start of the route;
                // the zero-or-negative span check below then rejects selections that are not in
                // ascending time order.
                records.Reverse();


                ScheduleModel generateSchedule = new ScheduleModel()
                {
                    Name = "Сгенерированный маршрут",
                    FacilityModel = _selectedFacility
                };
                var timeDifference = records.Last().RecTime - records.First().RecTime;

                // Unlike generation from the recorder file, a zero span is also rejected, so a
                // single selected point, or several with equal times, makes no route.
                if (timeDifference >= new TimeSpan(12, 0, 0) || timeDifference <= new TimeSpan(0, 0, 0, 0))
                {
                    MessageBox.Show(@"Не удалось сгенирировать маршрут, так как записи событий для генерации лежат в слишком большом промежутке времени. Прочитайте справочную информацию по генерации маршрутов.");
                    return;
                }

                if (timeDifference > new TimeSpan(00, 20, 00))
                {
                    generateSchedule.Duration = timeDifference;
                }

                else
                {
                    // Spans of 20 minutes or less get a fixed 30-minute duration here instead of
                    // the rounding used by the recorder-based generation.
                    generateSchedule.Duration = new TimeSpan(0, 0, 30, 0);
                }

                DateTime firstTime = records.First().RecTime;
                foreach (EventWPFModel record in records)
                {
                    generateSchedule.SchedulePoints.Add(new SchedulePointModel()
                    {
                        ScheduleId = generateSchedule.Id,
                        MarkId = record.MarkId,
                        StartTime = (long)(record.RecTime - firstTime).TotalSeconds,
                        EndTime = (long)(record.RecTime.AddSeconds(Properties.Settings.Default.DefaultCrossPointRange) - firstTime).TotalSeconds
                    });
                }
                ScheduleList.Add(generateSchedule);
                SelectedSchedule = generateSchedule;


                EventAggregator.GetEvent<AddPointInfoEvent>().Publish(records.OrderByDescending(it => it.RecTime).Select(it => new PointInfoModel { MarkId = it.MarkId }));

            }

        }
        private bool canCreateScheduleByPointListCommandExecute(Object obj)
        {

            return RouteRecorderInfoManager.Instance.IsConnected && DBManager.IsConnected && _selectedFacility != null;
        }



        #endregion

        #region methods

        /// <summary>
        /// Rebuilds the list from the database for the current facility. Fresh repositories are
        /// made over DBManager.VoyageEntities each time, so later save and delete calls use the
        /// context current at the last facility change.
        /// </summary>
        public void InitializeSchedules()
        {
            if (_selectedFacility == null) return;


            _scheduleRepository = new ScheduleRepository(DBManager.VoyageEntities);
            _schedulePointRepository = new SchedulePointRepository(DBManager.VoyageEntities);

            List<MSCompactDBModel.Schedule> scheduleList = _scheduleRepository.GetAllByFacility(_selectedFacility.Id).ToList();

            _scheduleList = new ObservableCollection<ScheduleModel>();

            foreach (MSCompactDBModel.Schedule schedule in scheduleList)
            {
                _scheduleList.Add(schedule.ScheduleToModel(_selectedFacility));
            }
            // Goes through the setter, so subscribers learn of the new first schedule, or of null
            // when the facility has none.
            SelectedSchedule = ScheduleList.FirstOrDefault();

            RaisePropertyChanged(()=> SelectedSchedule);
            RaisePropertyChanged(() => ScheduleList);
        }
        #endregion

        #region EventActions

        void facilityChangedExecute(FacilityModel facilityModel)
        {
            // Stored before reloading, because InitializeSchedules reads the field and returns
            // early on null.
            _selectedFacility = facilityModel;
            InitializeSchedules();
        }
        #endregion

        #region SaveChangesCommand

        public ICommand SaveChanges { get; set; }
        private void saveChangesExecute(Object obj)
        {

            // Saves every listed schedule, changed or not.
            foreach (ScheduleModel scheduleModel in ScheduleList)
            {
                _scheduleRepository.Save(scheduleModel.ScheduleModelToEntity());
            }
        }

        private bool canSaveChangesExecute(Object obj)
        {
            // The facility check runs first and short-circuits, so ScheduleList, still null before
            // any facility has loaded, is not touched.
            return _selectedFacility != null && ScheduleList.Any();
        } 

        #endregion
      
        /// <summary>
        /// Drag-and-drop source hook: the dragged data is the item under the pointer, and a drop
        /// target may copy or move it.
        /// </summary>
        public void StartDrag(DragInfo dragInfo)
        {
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move;
            dragInfo.Data = dragInfo.SourceItem;
        }
    }
}
