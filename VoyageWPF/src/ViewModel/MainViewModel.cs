/*
 * Coordinates the main window: it opens, creates and copies database files, saves every child view
 * model in a fixed order, guards deletions and duration edits that would break schedules, exports
 * schedule days to Excel, and polls a route recorder device. Unity supplies the child view models
 * through the [Dependency] properties, and the constructor builds the commands, subscribes to
 * aggregator events and starts a timer. Shared state lives in the static DBManager and in the
 * RouteRecorderDevicesManager and RouteRecorderInfoManager singletons. After any database is
 * opened or created, initializeData must run so the children reload from that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Unity;
using Microsoft.Win32;
using VoyageWPF.DataAccess;
using VoyageWPF.DB;
using VoyageWPF.Events;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.View;
using VoyageWPF.ViewModel.RepeateRules;
using VoyageWPF.Properties;
using VoyageWPF.View.RepeateRules;
using System.Windows.Controls;
using Model.Repository.Implementation;
using Model.Repository.Interfaces;


namespace VoyageWPF.ViewModel
{
    /// <summary>
    /// Unity sets the [Dependency] properties after the constructor finishes, so the constructor
    /// only wires commands, subscriptions and the timer and never touches the child view models;
    /// they are first used when a command, event or tick runs.
    /// </summary>
    internal class MainViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// initializeData rebuilds this each time a database is opened or created, so it is bound
        /// to the entity context of the most recently loaded file.
        /// </summary>
        private IScheduleDayRepository _scheduleDayRepository;

        /// <summary>
        /// Base date that an old duration is added to, which turns a TimeSpan into the DateTime
        /// that ChangeDuration takes; a 1:30 duration becomes 2000-01-01 01:30.
        /// </summary>
        private readonly DateTime _startDate = new DateTime(2000, 1, 1);

        /// <summary>
        /// Template database file, looked up in the executable's directory and copied when a new
        /// database is created.
        /// </summary>
        private const string DEFAULT_DB_NAME = "Example.dbt";
        /// <summary>
        /// Set only by FacilityChangedEvent and null until the first one arrives; while it is null
        /// both export commands stay disabled.
        /// </summary>
        private FacilityModel _selectedFacility;
        /// <summary>
        /// Shared singleton instance, assigned in the constructor and used as the DataContext of
        /// the mark description dialog.
        /// </summary>
        private MarkDescriptionDictionaryViewModel _markDescriptions;

        /// <summary>
        /// Ticks every two seconds on the dispatcher thread, loading data and trying to reach the
        /// route recorder.
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// Result of the last ConnectToRouteRecorder attempt made by the timer.
        /// </summary>
        private bool _isDeviceAndDbConnected;
        /// <summary>
        /// Raised to true around database loads and device reads, and cleared on both success and
        /// error paths.
        /// </summary>
        private bool _isBusy;

        #region dependency

        /// <summary>
        /// Child view models supplied by Unity. Each one owns a tab or list and exposes the init
        /// and save members that this class calls in a fixed order.
        /// </summary>
        private ScheduleViewModel _scheduleViewModel;

        private PointListViewModel _pointList;

        private ShiftViewModel _scheduleList;

        private SchedulePointListViewModel _schedulePointList;

        private ScheduleDayListViewModel _scheduleDayList;

        private ShiftListViewModel _shiftList;

        private ScheduleDayViewModel _scheduleDayViewModel;

        private DayBypassViewModel _dayBypass;

        private FacilityViewModel _facility;
        #endregion

        /// <summary>
        /// Set from the view. The values "Schedule", "ScheduleRoute" and "ScheduleDay" choose which
        /// timeline the delete command targets.
        /// </summary>
        private string _selectedTabName;

        #endregion

        #region Property
        [Dependency]
        public ScheduleViewModel ScheduleViewModel
        {
            get => _scheduleViewModel;

            set => _scheduleViewModel = value;
        }
        [Dependency]
        public PointListViewModel PointList
        {
            get => _pointList;

            set => _pointList = value;
        }
        [Dependency]
        public ShiftViewModel ScheduleList
        {
            get => _scheduleList;

            set => _scheduleList = value;
        }
        [Dependency]
        public SchedulePointListViewModel SchedulePointList
        {
            get => _schedulePointList;

            set => _schedulePointList = value;
        }
        [Dependency]
        public ScheduleDayListViewModel ScheduleDayList
        {
            get => _scheduleDayList;

            set => _scheduleDayList = value;
        }
        [Dependency]
        public ShiftListViewModel ShiftList
        {
            get => _shiftList;

            set => _shiftList = value;
        }
        [Dependency]
        public ScheduleDayViewModel ScheduleDayViewModel
        {
            get => _scheduleDayViewModel;

            set => _scheduleDayViewModel = value;
        }
        [Dependency]
        public DayBypassViewModel DayBypass
        {
            get => _dayBypass;

            set => _dayBypass = value;
        }
        [Dependency]
        public FacilityViewModel Facility
        {
            get => _facility;

            set => _facility = value;
        }
        /// <summary>
        /// Raises PropertyChanged so that bindings see the outcome of each connect attempt.
        /// </summary>
        public bool IsDeviceAndDbConnected
        {
            get { return _isDeviceAndDbConnected; }
            set
            {
                _isDeviceAndDbConnected = value;
                RaisePropertyChanged(() => IsDeviceAndDbConnected);
            }
        }

        /// <summary>
        /// Read live from the device manager with no change notification, so a binding only picks
        /// up a new value when it re-reads the property.
        /// </summary>
        public bool IsDeviceConnected
        {
            get { return RouteRecorderDevicesManager.Instance.IsConnected; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// The setter raises no PropertyChanged, because only command execution reads this value.
        /// </summary>
        public string SelectedTabName
        {
            get => _selectedTabName;

            set => _selectedTabName = value;
        }

        private ICommand _deleteSelectedItemsCommand;
        public ICommand DeleteSelectedItemsCommand
        {
            get => _deleteSelectedItemsCommand;

            set => _deleteSelectedItemsCommand = value;
        }

        /// <summary>
        /// Passes the delete to the active tab's own command, and only when that tab has a TimeLine
        /// loaded. Any other tab name does nothing.
        /// </summary>
        private void DeleteSelectedItemsExecute(Object obj)
        {
            switch (SelectedTabName)
            {
                case "Schedule":
                    if (ScheduleViewModel.TimeLine != null)
                    {
                        ScheduleViewModel.DeleteSelectedItemsCommand.Execute(null);
                    }
                    break;
                case "ScheduleRoute":
                    if (ScheduleList.TimeLine != null)
                    {
                        ScheduleList.DeleteSelectedItemsCommand.Execute(null);
                    }
                    break;
                case "ScheduleDay":
                    if (ScheduleDayViewModel.TimeLine != null)
                    {
                        ScheduleDayViewModel.DeleteSelectedItemsCommand.Execute(null);
                    }
                    break;
            }
        }

        /// <summary>
        /// True for any non-empty tab name, including names the switch does not handle.
        /// </summary>
        private bool CanDeleteSelectedItemsExecute(Object obj)
        {
            return !string.IsNullOrEmpty(SelectedTabName);
        }

        private ICommand _saveCommand;
        public ICommand SaveCommand
        {
            get => _saveCommand;

            set => _saveCommand = value;
        }

        /// <summary>
        /// Commits device events, then the facility, then each child in turn. DBManager.SaveChanges
        /// runs after every step, so each child's edits are persisted before the next child saves.
        /// Facility is saved without a CanExecute check. An exception shows one generic message and
        /// skips the remaining steps, while the earlier ones are already stored. SaveChangesEvent
        /// and save-as also call this method.
        /// </summary>
        private void saveCommandExecute(object obj)
        {
            try
            {
                // The flag is false here, while save-as passes true before it calls this method.
                RouteRecorderDevicesManager.Instance.SaveNewEventsChanges(false);

                Facility.SaveChangesCommand.Execute(null);
                DBManager.SaveChanges();
                if (PointList.SaveChanges.CanExecute(null)) PointList.SaveChanges.Execute(null);
                DBManager.SaveChanges();
                if (ScheduleList.SaveChangesCommand.CanExecute(null)) ScheduleList.SaveChangesCommand.Execute(null);
                DBManager.SaveChanges();
                if (SchedulePointList.SaveChanges.CanExecute(null)) SchedulePointList.SaveChanges.Execute(null);
                DBManager.SaveChanges();
                if (ScheduleViewModel.SaveChangesCommand.CanExecute(null)) ScheduleViewModel.SaveChangesCommand.Execute(null);
                DBManager.SaveChanges();
                if (ScheduleDayList.SaveChanges.CanExecute(null)) ScheduleDayList.SaveChanges.Execute(null);
                DBManager.SaveChanges();
                if (ScheduleDayViewModel.SaveChangesCommand.CanExecute(null)) ScheduleDayViewModel.SaveChangesCommand.Execute(null);
                DBManager.SaveChanges();
                if (ShiftList.SaveChanges.CanExecute(null)) ShiftList.SaveChanges.Execute(null);
                DBManager.SaveChanges();
            }
            catch (Exception )
            {
                MessageBox.Show("Произошла ошибка при сохранении данных");
            }
        }

        /// <summary>
        /// Must run after DBManager.OpenDatabase, because every child and the point dictionary
        /// singleton reload from the database that is currently open. The facility loads first and
        /// the schedule-day repository is recreated last, against the new VoyageEntities.
        /// </summary>
        private void initializeData()
        {
            Facility.InitializeData();
            PointList.InitializeSchedulePoint();
            SchedulePointList.InitializeSchedules();
            ShiftList.InitializeShifts();
            ScheduleDayList.InitializeScheduleDays();
            ScheduleList.InitializeData();
            ScheduleViewModel.InitializeData();
            ScheduleDayViewModel.InitializeData();
            PointDictionaryPresenter.GetInstance.InitializeData();
            _scheduleDayRepository = new ScheduleDayRepository(DBManager.VoyageEntities);
        }

        private ICommand _openDatabaseCommand;
        public ICommand OpenDatabaseCommand
        {
            get => _openDatabaseCommand;

            set => _openDatabaseCommand = value;
        }

        /// <summary>
        /// Lets the user pick a .db file, opens it, then reloads all views. An EntityException gets
        /// a message about a wrong database file; any other error shows its own text.
        /// </summary>
        private void openDatabaseExecute(object obj)
        {
            var openFileDialog = new OpenFileDialog()
            {
                Filter = "Файл базы данных (*.db) |*.db",
                Multiselect = false,
            };
            if (openFileDialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                try
                {
                    IsBusy = true;
                    DBManager.OpenDatabase(openFileDialog.FileName);
                    // The timer tick returns early while this is true, so clearing it makes the
                    // next tick try ConnectToRouteRecorder again against the newly opened
                    // database.
                    RouteRecorderInfoManager.Instance.IsConnected = false;
                    initializeData();
                    IsBusy = false;

                }
                catch (System.Data.EntityException)
                {
                    MessageBox.Show($"Ошибка при открытии БД. Выбран неверный файл базы данных", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    IsBusy = false;

                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Ошибка при открытии БД. Текст ошибки {ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    IsBusy = false;

                }
            }
        }

        private ICommand _saveAsDatabaseCommand;
        public ICommand SaveAsDatabaseCommand
        {
            get => _saveAsDatabaseCommand;

            set => _saveAsDatabaseCommand = value;
        }

        /// <summary>
        /// Writes the current data into a new file. The open file is copied to the chosen path,
        /// FilePath is switched to the copy, everything is saved there, and then the original path
        /// is restored so later work continues on the first file. The method refuses to overwrite
        /// an existing file.
        /// </summary>
        private void saveAsDatabaseCommandExecute(object obj)
        {

            var saveFileDialog = new SaveFileDialog()
            {
                Filter = "Файл базы данных (*.db) |*.db",
            };

            if (saveFileDialog.ShowDialog(Application.Current.MainWindow) != true) return;
            var oldPath = DBManager.FilePath;
            try
            {
                if (File.Exists(saveFileDialog.FileName))
                {
                    MessageBox.Show("Файл с таким именем уже существует");
                    return;
                }
                // The overwrite flag has no effect in practice, because an existing target was
                // rejected just above.
                File.Copy(DBManager.FilePath, saveFileDialog.FileName, true);
                DBManager.FilePath = saveFileDialog.FileName;
                RouteRecorderDevicesManager.Instance.SaveNewEventsChanges(true);
                // saveCommandExecute catches its own exceptions, so a failed save shows its
                // message and returns here, and the next line still restores the original path.
                saveCommandExecute(null);
                DBManager.FilePath = oldPath;

            }
            catch (Exception)
            {
                // Later saves go to the original again.
                if (DBManager.FilePath != oldPath)
                    DBManager.FilePath = oldPath;
                MessageBox.Show("Ошибка при сохранении базы данных", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private ICommand _createDatabaseCommand;
        public ICommand CreateDatabaseCommand
        {
            get => _createDatabaseCommand;

            set => _createDatabaseCommand = value;
        }

        /// <summary>
        /// The current database is saved first if one is open. The template is then copied to the
        /// chosen path, opened, initialized by DBManager.InitializeDatabase, and all views are
        /// reloaded from it.
        /// </summary>
        private void createDatabaseCommandExecute(object obj)
        {
            if (SaveCommand.CanExecute(null))
            {
                SaveCommand.Execute(null);
            }
            // Removes "<assembly name>.exe" from the executable's full path, which leaves its
            // directory with a trailing separator; C:\App\App.exe becomes C:\App\.
            string path = Assembly.GetExecutingAssembly().Location.Replace($"{Assembly.GetExecutingAssembly().GetName().Name}.exe", string.Empty);
            var saveFileDialog = new SaveFileDialog()
            {
                Filter = "Файл базы данных (*.db) |*.db",
                CheckFileExists = false,
                Title = "Создание хранилища",
            };

            if (saveFileDialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                try
                {
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        MessageBox.Show("Файл с таким именем уже существует");
                        return;
                    }
                    File.Copy(Path.Combine(path, DEFAULT_DB_NAME), saveFileDialog.FileName, true);
                    // IsBusy is raised only after the copy succeeds, so a failed copy never shows
                    // the busy state.
                    IsBusy = true;
                    DBManager.OpenDatabase(saveFileDialog.FileName);
                    RouteRecorderInfoManager.Instance.IsConnected = false;
                    DBManager.InitializeDatabase();
                    initializeData();
                    IsBusy = false;

                }
                catch (Exception e)
                {
                    MessageBox.Show("Ошибка при сохранении базы данных " + e.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    IsBusy = false;
                }

            }
        }

        private ICommand _changePointDictionaryCommand;
        public ICommand ChangePointDictionaryCommand
        {
            get => _changePointDictionaryCommand;

            set => _changePointDictionaryCommand = value;
        }

        /// <summary>
        /// Opens the dialog modally and bound to the shared instance, so edits made in it land
        /// directly on that singleton.
        /// </summary>
        private void changePointDictionary(object obj)
        {
            var markDescriptionDictionaryView = new MarkDescriptionDictionaryView()
            {
                DataContext = _markDescriptions,
            };
            markDescriptionDictionaryView.ShowDialog();
        }

        /// <summary>
        /// Shared CanExecute for the commands that need an open database.
        /// </summary>
        private bool isDatabaseConnected(object obj)
        {
            return DBManager.IsConnected;
        }

        private ICommand _showRepeateRuleSettingsCommand;
        public ICommand ShowRepeateRuleSettingsCommand
        {
            get => _showRepeateRuleSettingsCommand;

            set => _showRepeateRuleSettingsCommand = value;
        }

        /// <summary>
        /// Builds the repeat-rule dialog for the currently selected schedule day, makes its date
        /// picker visible, and shows it modally.
        /// </summary>
        private void showRepeateRuleSettingsExecute(object obj)
        {

            var repeateRuleSettingsView = new RepeateRulesSettingsView();

            var viewModel = new RepeateRulesSettingsViewModel(EventAggregator, ScheduleDayList.SelectedScheduleDay);
            viewModel.DateListPicker.ViewVisibility = Visibility.Visible;
            repeateRuleSettingsView.DataContext = viewModel;

            repeateRuleSettingsView.ShowDialog();

        }

        /// <summary>
        /// Requires an open database and a selected schedule day, which the settings view model
        /// receives in its constructor.
        /// </summary>
        private bool canShowRepeateRuleSettingsExecute(object obj)
        {
            return DBManager.IsConnected && ScheduleDayList.SelectedScheduleDay != null;
        }

        private ICommand _exportBypassCommand;
        public ICommand ExportBypassCommand
        {
            get => _exportBypassCommand;

            set => _exportBypassCommand = value;
        }

        /// <summary>
        /// Exports all schedule days of the selected facility to an .xls file inside
        /// TryCatch.BeginTryCatch. Cancelling the dialog leaves FileName empty, and the check below
        /// returns on that.
        /// </summary>
        private void exportBypassCommandExecute(object obj)
        {
            TryCatch.BeginTryCatch(() =>
            {
                string strFileName = "";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel documents (*.xls)|*.xls";
                saveFileDialog.ShowDialog();

                if (!string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    strFileName = saveFileDialog.FileName;
                }
                else
                    return;

                ExcelHelper.CreateExcelFromScheduleDayList(_selectedFacility.ScheduleDayModels, "Расписание", strFileName, ExtendedGrid.Classes.ExcelTableStyle.Blue, false, false);
            });
        }

        private bool canExportBypassCommandExecute(object obj)
        {
            return DBManager.IsConnected && _selectedFacility != null;
        }

        private ICommand _exportOneScheduleBypassCommand;
        public ICommand ExportOneScheduleBypassCommand
        {
            get => _exportOneScheduleBypassCommand;

            set => _exportOneScheduleBypassCommand = value;
        }

        /// <summary>
        /// Same export as the previous one, but covers only the selected schedule day, wrapped in a
        /// one-item list.
        /// </summary>
        private void exportOneScheduleBypassCommandExecute(object obj)
        {
            TryCatch.BeginTryCatch(() =>
            {
                string strFileName = "";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel documents (*.xls)|*.xls";
                saveFileDialog.ShowDialog();

                if (!string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    strFileName = saveFileDialog.FileName;
                }
                else
                    return;

                ExcelHelper.CreateExcelFromScheduleDayList(new List<ScheduleDayModel>() { ScheduleDayList.SelectedScheduleDay }, "Расписание", strFileName, ExtendedGrid.Classes.ExcelTableStyle.Blue, false, false);
            });
        }

        private bool canExportOneScheduleBypassCommandExecute(object obj)
        {
            // Needs an open database, a facility received through the event, and a selected
            // schedule day.
            return DBManager.IsConnected && _selectedFacility != null && ScheduleDayList.SelectedScheduleDay != null;
        }

        #endregion

        /// <summary>
        /// Create and Open have no CanExecute, so they are always available; the other commands
        /// depend on the database state or the current selection.
        /// </summary>
        public MainViewModel(IEventAggregator eventAggregator):base(eventAggregator)
        {
            SaveCommand = new RelayCommand(saveCommandExecute, isDatabaseConnected);
            SaveAsDatabaseCommand = new RelayCommand(saveAsDatabaseCommandExecute, isDatabaseConnected);
            CreateDatabaseCommand = new RelayCommand(createDatabaseCommandExecute);
            OpenDatabaseCommand = new RelayCommand(openDatabaseExecute);
            ChangePointDictionaryCommand = new RelayCommand(changePointDictionary, isDatabaseConnected);
            ShowRepeateRuleSettingsCommand = new RelayCommand(showRepeateRuleSettingsExecute, canShowRepeateRuleSettingsExecute);
            ExportBypassCommand = new RelayCommand(exportBypassCommandExecute, canExportBypassCommandExecute);
            ExportOneScheduleBypassCommand = new RelayCommand(exportOneScheduleBypassCommandExecute, canExportOneScheduleBypassCommandExecute);
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItemsExecute, CanDeleteSelectedItemsExecute);

            // Handlers run on the UI thread, and Prism holds only a weak reference to them because
            // keepSubscriberReferenceAlive is false, so this view model must be kept alive
            // elsewhere.
            eventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread, false);
            eventAggregator.GetEvent<DeleteScheduleFromListEvent>().Subscribe(deleteSchedule, ThreadOption.UIThread, false);
            eventAggregator.GetEvent<DeleteShiftFromListEvent>().Subscribe(deleteShift, ThreadOption.UIThread, false);
            // The filter drops SaveChangesEvent while no database is open.
            eventAggregator.GetEvent<SaveChangesEvent>().Subscribe(saveCommandExecute, ThreadOption.UIThread, false, isDatabaseConnected);
            // These two use Prism's default options, so the duration handlers run on the
            // publisher's thread.
            EventAggregator.GetEvent<ScheduleDurationChangedEvent>().Subscribe(scheduleDurationChanged);
            EventAggregator.GetEvent<ShiftDurationChangedEvent>().Subscribe(shiftDurationChanged);
            // A DispatcherTimer ticks on the UI thread, which lets the tick handler show message
            // boxes directly.
            _timer = new DispatcherTimer();
            _timer.Tick += dispatcherTimer_Tick;
            _timer.Interval = new TimeSpan(0, 0, 2);
            _timer.Start();
            _markDescriptions = MarkDescriptionDictionaryViewModel.Instance;
        }


        /// <summary>
        /// If the device manager has not yet read data from the database and one is open, the data
        /// is read now. The handler stops if the recorder is already marked connected or no
        /// database is open. Otherwise it tries to connect and, on success, reads the device data
        /// and reports the result.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (!RouteRecorderDevicesManager.Instance.IsDBDataRead)
            {
                if (DBManager.IsConnected)
                {
                    RouteRecorderDevicesManager.Instance.ReadData();
                }
            }
            if (RouteRecorderInfoManager.Instance.IsConnected) return;
            if (!DBManager.IsConnected) return;
            IsDeviceAndDbConnected = RouteRecorderInfoManager.Instance.ConnectToRouteRecorder();

            if (!IsDeviceAndDbConnected) return;
            try
            {
                IsBusy = true;
                // Reads synchronously from the root directory of the recorder's drive on the UI
                // thread.
                RouteRecorderDevicesManager.Instance.ReadDeviceData(RouteRecorderInfoManager.Instance.RouteRecorderDriveInfo.RootDirectory.FullName);
                IsBusy = false;
                MessageBox.Show("Данные с транспортного модуля считаны");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Произошла ошибка при считывании данных. Текст ошибки " + ex.Message);
                IsBusy = false;
            }

        }

        /// <summary>
        /// Caches the facility for the export commands and their CanExecute checks.
        /// </summary>
        private void facilityChangedExecute(FacilityModel facilityModel)
        {
            _selectedFacility = facilityModel;
        }

        /// <summary>
        /// Refuses the delete when any shift or schedule day contains a schedule with the same Id.
        /// The shift check comes first, so when both apply only the shift is named. Otherwise the
        /// schedule is removed through SchedulePointList, the route list is saved, and the change
        /// is committed.
        /// </summary>
        private void deleteSchedule(ScheduleModel scheduleModel)
        {
            var notEmptyShift = ShiftList.ShiftList.FirstOrDefault(it => it.ScheduleInShiftModels.Any(item => item.ScheduleModel.Id == scheduleModel.Id));
            var notEmptyScheduleDay = ScheduleDayList.ScheduleDayList.FirstOrDefault(it => it.ScheduleInScheduleDayModels.Any(item => item.ScheduleModel.Id == scheduleModel.Id));
            if (notEmptyShift != null)
            {
                System.Windows.MessageBox.Show($"Данный маршрут используется в графике маршрутов {notEmptyShift.Name}", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            else if(notEmptyScheduleDay!=null)
            {
                System.Windows.MessageBox.Show($"Данный маршрут используется в графике обхода {notEmptyScheduleDay.Name}", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            SchedulePointList.DeleteSchedule(scheduleModel);
            if (ScheduleList.SaveChangesCommand.CanExecute(null)) ScheduleList.SaveChangesCommand.Execute(null);
            DBManager.SaveChanges();

        }

        /// <summary>
        /// Refuses the delete when any schedule day contains a shift with the same Id. Otherwise it
        /// removes the shift, saves the schedule-day view and commits.
        /// </summary>
        private void deleteShift(ShiftModel shiftModel)
        {
            var notEmptyScheduleDay = ScheduleDayList.ScheduleDayList.FirstOrDefault(it => it.ShiftInScheduleDayModels.Any(item => item.ShiftModel.Id == shiftModel.Id));

            if (notEmptyScheduleDay != null)
            {
                System.Windows.MessageBox.Show($"Данный график маршрутов используется в графике обхода {notEmptyScheduleDay.Name}", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            ShiftList.DeleteShift(shiftModel);
            if (ScheduleDayViewModel.SaveChangesCommand.CanExecute(null)) ScheduleDayViewModel.SaveChangesCommand.Execute(null);
            DBManager.SaveChanges();

        }

        /// <summary>
        /// Checks the schedule currently open in ScheduleViewModel, not a payload. If any shift
        /// uses it, the edit is reverted: an old duration of 45 minutes is passed back as
        /// 2000-01-01 00:45.
        /// </summary>
        private void scheduleDurationChanged(TimeSpan oldDuration)
        {
            var usedShifts = ShiftList.ShiftList.Where(it => it.ScheduleInShiftModels.Any(item => item.ScheduleModel.Id == ScheduleViewModel.ScheduleModel.Id));
            if (usedShifts.Any())
            {
                System.Windows.MessageBox.Show("Данный маршрут уже используется в рассписании. Нельзя изменить длительность маршрута, так как это может нарушить расписание. Для редактирования длительности данного маршрута необходимо удалить его из всех графиков маршутов.");
                ScheduleViewModel.ChangeDuration(_startDate + oldDuration);
            }
        }

        /// <summary>
        /// Same guard for the shift open in ScheduleList. If any schedule day uses it, its old
        /// duration is restored through _startDate.
        /// </summary>
        private void shiftDurationChanged(TimeSpan oldDuration)
        {
            var usedScheduleDays = ScheduleDayList.ScheduleDayList.Where(it => it.ShiftInScheduleDayModels.Any(item => item.ShiftModel.Id == ScheduleList.ShiftModel.Id));
            if (usedScheduleDays.Any())
            {
                System.Windows.MessageBox.Show("Данный график маршрутов уже используется в рассписании. Нельзя изменить длительность графика маршрутов, так как это может нарушить расписание. Для редактирования длительности графика маршрутов необходимо удалить его из всех графиков обхода.");
                ScheduleList.ChangeDuration(_startDate + oldDuration);
            }
        }

    }
}
