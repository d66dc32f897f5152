/*
 * Drives the main window: it keeps the list of recorded files that have events, the selected
 * file's events filtered by a date range, and commands that create, open, save, save-as and export
 * a database or edit file and point descriptions. File and event data come from the
 * RouteRecorderDevicesManager singleton. ChangeEventsList is the hub: it recomputes the range,
 * rebuilds FileInfoList through initializeData when the manager's files differ, repairs the
 * selection and refills Events. A DispatcherTimer with a two-second interval reads database data
 * and polls for a route recorder device, importing the device's data when one connects. Save-as
 * points DBManager at the new copy while writing it and then reopens the original file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using Model.Repository;
using Model.Repository.Interfaces;
using Model.Repository.Implementation;
using MSCompactDBModel;
using VoyageWPF.DataAccess;
using VoyageWPF.DB;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.Enums;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.ViewModel;
using VoyageWPF.ViewModel.EditViewModel;
using VoyageWPF.ViewModel.EventsViewModels;
using VoyageWPF.View;
using FileInfo = MSCompactDBModel.FileInfo;
using EditDescriptionView = PointMLite.View.EditDescriptionView;
using SelectedFileInfoView = PointMLite.View.SelectedFileInfoView;


namespace PointMLite.ViewModel
{
    partial class MainViewModel : CompareResultViewModel
    {
        #region Constant members

        /// <summary>
        /// Template database file expected next to the executable; creating a database copies it to
        /// the path the user picks.
        /// </summary>
        private const string DEFAULT_DB_NAME = "Example.dbt";
        #endregion

        #region Private members

        /// <summary>
        /// Both repositories are recreated from DBManager.VoyageEntities right before each use, so
        /// they work on whichever database is open at that moment.
        /// </summary>
        private IPointDictionaryRepsitory _pointDictionaryRepsitory;

        private IFileInfoRepository _fileInfoRepository;
        /// <summary>
        /// Timer that drives background database reading and device polling; see
        /// dispatcherTimer_Tick.
        /// </summary>
        private DispatcherTimer _timer;
        private ObservableCollection<FileInfoModel> _fileInfoList;
        private FileInfoModel _selectedFileInfo;
        private EventWPFModel _selectedEvent;
        private EventFilterDateRangeEnum _selectedFilterDateRange;
        /// <summary>
        /// Start and end of the event range. Preset filters overwrite them in UpdateDateRange,
        /// while Period keeps the values the user set through the public properties.
        /// </summary>
        private DateTime _rangeCompareFromDate;
        private DateTime _rangeCompareByDate;
        private ICommand _editEventsDescriptionCommand;
        private ICommand _editFileInfoCommand;
        private ICommand _createDatabaseCommand;
        private ICommand _editPointCommand;
        #endregion

        #region Contructor
        public MainViewModel(IEventAggregator eventAggregator)
            :base(eventAggregator)
        {
            // Creating a database has no CanExecute predicate, so it is available even when no
            // database is open. The edit commands are enabled only when their selection is
            // non-null.
            CreateDatabaseCommand = new RelayCommand(createDatabaseCommandExecute);
            EditFileInfoCommand = new RelayCommand(editFileInfoCommandExecute, canEditFileInfoCommandExecute);
            EditEventsDescriptionCommand = new RelayCommand(editEventsDescriptionCommandExecute, canEditEventsDescriptionCommandExecute);
            EditPointCommand = new RelayCommand(editPointExecute, isDatabaseConnected);
            // The timer is created before the date fields are set; its Interval is two seconds.
            _timer = new DispatcherTimer();
            _timer.Tick += dispatcherTimer_Tick;
            _timer.Interval = new TimeSpan(0, 0, 2);
            _timer.Start();
            // The initial custom range is the last 7 days, while the selected filter starts at
            // LastMonth; UpdateDateRange replaces these values whenever a non-Period filter is active.
            _rangeCompareFromDate = DateTime.Now - new TimeSpan(7, 0, 0, 0);
            _rangeCompareByDate = DateTime.Now;
            _selectedFilterDateRange = EventFilterDateRangeEnum.LastMonth;
            StopTimer();
        }
        #endregion

        #region Public members

        /// <summary>
        /// Gets or sets list of files info
        /// </summary>
        public ObservableCollection<FileInfoModel> FileInfoList
        {
            get { return _fileInfoList; }
            set
            {
                _fileInfoList = value;
                // Raising the notification makes bindings pick up the new list instance, because
                // replacing the collection does not raise any collection event.
                RaisePropertyChanged(() => FileInfoList);
            }
        }
        /// <summary>
        /// Gets or sets selected file info
        /// </summary>
        public FileInfoModel SelectedFileInfo
        {
            get { return _selectedFileInfo; }
            set
            {
                // The setter raises no change notification for SelectedFileInfo itself.
                // ChangeEventsList(false) only refills Events for this file and keeps the current
                // range and file list.
                _selectedFileInfo = value;
                if (_selectedFileInfo == null)
                {
                    // With no file selected the event list is emptied and the view is notified
                    // before ChangeEventsList replaces it with a new empty collection.
                    Events.Clear();
                    RaisePropertyChanged(() => Events);
                }
                ChangeEventsList(false);
            }
        }
        /// <summary>
        /// Gets or sets observable collection of events
        /// </summary>
        public ObservableCollection<EventWPFModel> Events { get; set; }

        /// <summary>
        /// Gets or sets selected mark
        /// </summary>
        public EventWPFModel SelectedEvent
        {
            get { return _selectedEvent; }
            // No change notification is raised, so this only records the grid's current selection
            // for the edit command.
            set { _selectedEvent = value; }
        }

        /// <summary>
        /// Gets or sets the date range of events
        /// </summary>
        public EventFilterDateRangeEnum SelectedFilterDateRange
        {
            get { return _selectedFilterDateRange; }
            set
            {
                _selectedFilterDateRange = value;
                // IsRangeCompare is true only for Period, which is the only filter that uses the
                // user-entered from and by dates.
                if (_selectedFilterDateRange == EventFilterDateRangeEnum.Period)
                {
                    IsRangeCompare = true;
                }
                else
                {
                    IsRangeCompare = false;
                }
                // The list is reloaded only after the manager has read database data; before that,
                // choosing a filter only stores it.
                if (RouteRecorderDevicesManager.Instance.IsDBDataRead)
                {
                    ChangeEventsList(true);
                }
            }
        }

        /// <summary>
        /// Gets enumerable collection of filter date values
        /// </summary>
        public IEnumerable<EventFilterDateRangeEnum> FilterDateRangeValues
        {
            get
            {
                // Every enum value, ordered by underlying value, is offered as a filter choice.
                return Enum.GetValues(typeof(EventFilterDateRangeEnum)).Cast<EventFilterDateRangeEnum>();
            }
        }

        /// <summary>
        /// Gets or sets date from range compare
        /// </summary>
        public DateTime RangeCompareFromDate
        {
            get
            {
                return _rangeCompareFromDate;
            }
            set
            {
                // The start must not lie in the future or after the end. For example, with the end
                // on the 10th, picking the 12th shows an error and keeps the old start, raising no
                // notification.
                if (value > DateTime.Now || value > RangeCompareByDate)
                {
                    MessageBox.Show("Неверная дата");
                }
                else
                {
                    _rangeCompareFromDate = value;
                    // The list is reloaded before the change is announced, so the event grid is
                    // already refreshed when the date control updates.
                    ChangeEventsList(true);
                    RaisePropertyChanged(() => RangeCompareFromDate);
                }
            }
        }

        /// <summary>
        /// Gets or sets date by range compare
        /// </summary>
        public DateTime RangeCompareByDate
        {
            get
            {
                return _rangeCompareByDate;
            }
            set
            {
                // The end must not lie in the future or before the start. A rejected value leaves
                // the field unchanged.
                if (value > DateTime.Now || value < RangeCompareFromDate)
                {
                    MessageBox.Show("Неверная дата");
                }
                else
                {
                    _rangeCompareByDate = value;
                    ChangeEventsList(true);
                    RaisePropertyChanged(() => RangeCompareByDate);
                }
            }
        }
        #endregion

        #region Command
        public ICommand EditEventsDescriptionCommand
        {
            get { return _editEventsDescriptionCommand; }
            set { _editEventsDescriptionCommand = value; }
        }

        private void editEventsDescriptionCommandExecute(object obj)
        {
            // The dialog edits the selected event's description keyed by its MarkId as a string.
            // CanExecute guarantees a selected event here.
            EditDescriptionViewModel editDescriptionViewModel = new EditDescriptionViewModel(_selectedEvent.MarkId.ToString(), _selectedEvent.MarkDescription);
            EditDescriptionView editDescriptionView = new EditDescriptionView()
            {
                Owner = Application.Current.MainWindow,
                DataContext = editDescriptionViewModel
            };
            editDescriptionView.ShowDialog();

            // Nothing is saved when the dialog is cancelled or closed another way.
            if (editDescriptionViewModel.IsNormalClosed)
            {
                _pointDictionaryRepsitory = new PointDictionaryRepository(DBManager.VoyageEntities);
                PointDictionary pointDictionary =
                    MarkDescriptionDictionaryViewModel.Instance.GetPointDescription(editDescriptionViewModel.ID);
                // When the shared dictionary has no entry for this mark, a new record with a fresh
                // Guid is created; otherwise the existing record's name is overwritten.
                if (pointDictionary == null)
                {
                    pointDictionary = new PointDictionary()
                    {
                        Id = Guid.NewGuid(),
                        MarkId = editDescriptionViewModel.ID,
                        PointName = editDescriptionViewModel.Description,
                    };
                }
                else
                {
                    pointDictionary.PointName = editDescriptionViewModel.Description;
                }
                // Save stages the record in the repository, and DBManager.SaveChanges commits it
                // to the open database file.
                _pointDictionaryRepsitory.Save(pointDictionary);
                DBManager.SaveChanges();

                // The shared dictionary is reloaded first, and then each listed event is asked to
                // update its description.
                MarkDescriptionDictionaryViewModel.Instance.UpdateRecords();
                Events.ForEach(it => it.UpdateMarkDescription());
            }
        }

        private bool canEditEventsDescriptionCommandExecute(object obj)
        {
            return (_selectedEvent != null);
        }

        public ICommand EditFileInfoCommand
        {
            get { return _editFileInfoCommand; }
            set { _editFileInfoCommand = value; }
        }

        private void editFileInfoCommandExecute(object obj)
        {
            // The file's Id and current description seed the dialog. CanExecute guarantees a
            // selected file.
            EditDescriptionViewModel editDescriptionViewModel = new EditDescriptionViewModel(_selectedFileInfo.Id.ToString(), _selectedFileInfo.Description);
            EditDescriptionView editDescriptionView = new EditDescriptionView()
            {
                Owner = Application.Current.MainWindow,
                DataContext = editDescriptionViewModel
            };
            editDescriptionView.ShowDialog();

            if (editDescriptionViewModel.IsNormalClosed)
            {
                _fileInfoRepository = new FileInfoRepository(DBManager.VoyageEntities);
                // The model is updated before mapping, so the entity that gets saved carries the
                // new text.
                _selectedFileInfo.Description = editDescriptionViewModel.Description;
                _fileInfoRepository.Save(ModelMapper.FileInfoModelToEntity(_selectedFileInfo));
                DBManager.SaveChanges();

                // The view text is refreshed only after a successful commit; an exception from the
                // save leaves it unchanged.
                _selectedFileInfo.UpdateViewDescription();
            }
        }

        private bool canEditFileInfoCommandExecute(object obj)
        {
            return (_selectedFileInfo != null);
        }

        public ICommand CreateDatabaseCommand
        {
            get { return _createDatabaseCommand; }
            set { _createDatabaseCommand = value; }
        }

        private void createDatabaseCommandExecute(object obj)
        {
            // The executable's folder is derived by removing "<assembly name>.exe" from the
            // assembly path. For example, a path ending in \PointMLite.exe becomes its folder with
            // a trailing separator.
            string localDatabaseDirectory = Assembly.GetExecutingAssembly().Location.Replace(string.Format("{0}.exe", Assembly.GetExecutingAssembly().GetName().Name), string.Empty);

            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "Файл базы данных (*.db) |*.db",
                CheckFileExists = false,
                Title = "Создание хранилища",
            };

            if (dialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                try
                {
                    // An existing file is refused, so the overwrite flag on the following copy
                    // never replaces a database.
                    if (File.Exists(dialog.FileName))
                    {
                        MessageBox.Show("Файл с таким именем уже существует");
                        return;
                    }
                    File.Copy(Path.Combine(localDatabaseDirectory, DEFAULT_DB_NAME), dialog.FileName, true);
                    IsBusy = true;
                    {
                        DBManager.OpenDatabase(dialog.FileName);
                        // The device is marked disconnected, so the next timer tick tries to
                        // connect to the route recorder and import its data into the new database.
                        RouteRecorderInfoManager.Instance.IsConnected = false;
                        DBManager.InitializeDatabase();
                        RouteRecorderDevicesManager.Instance.ReadData();
                    }
                    // The lists are rebuilt from the data just read, and then IsDBConnected is
                    // re-announced so bindings that depend on it update.
                    ChangeEventsList(true);
                    IsBusy = false;

                    RaisePropertyChanged(() => IsDBConnected);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Ошибка при сохранении базы данных " + exception.Message, "", MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                    IsBusy = false;
                }
            }
        }

        protected override void openDatabaseExecute(object obj)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Файл базы данных (*.db) |*.db",
                Multiselect = false
            };
            if (dialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                try
                {
                    IsBusy = true;
                    {
                        DBManager.OpenDatabase(dialog.FileName);
                        RouteRecorderDevicesManager.Instance.ReadData();
                        MarkDescriptionDictionaryViewModel.Instance.UpdateRecords();
                        // The filter is reset through the field, not the property, so the setter's
                        // reload does not run before the single ChangeEventsList call below.
                        _selectedFilterDateRange = EventFilterDateRangeEnum.LastMonth;
                        RaisePropertyChanged(() => SelectedFilterDateRange);
                    }
                    ChangeEventsList(true);
                    IsBusy = false;

                    RaisePropertyChanged(() => IsDBConnected);
                }
                catch (ArgumentException)
                {
                    // Catch order matters: ArgumentException is reported as an old database
                    // version and EntityException as a wrong file. Any other error falls through
                    // to the general message.
                    MessageBox.Show(string.Format("Вы попытались открыть старую версию базы данных. Необходимо создать новую базу данных."), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    IsBusy = false;
                }
                catch (EntityException)
                {
                    MessageBox.Show(string.Format("Ошибка при открытии БД. Выбран неверный файл базы данных"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    IsBusy = false;
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Ошибка при открытии БД. Текст ошибки {0}", e.Message), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    IsBusy = false;
                }
            }
        }

        protected override void saveDatabaseCommandExecute(object obj)
        {
            try
            {
                IsBusy = true;
                // All selection flags are cleared so the dialog starts with no file chosen.
                FileInfoList.ForEach(it => it.IsSelected = false);
                SelectedFileInfoView selectedFileInfoView = new SelectedFileInfoView();
                SelectedFileInfoViewModel selectedFileInfoViewModel = new SelectedFileInfoViewModel(FileInfoList);
                selectedFileInfoView.DataContext = selectedFileInfoViewModel;
                //TIE To Main WIndow
                selectedFileInfoView.Owner = Application.Current.MainWindow;
                selectedFileInfoView.DataContext = selectedFileInfoViewModel;
                selectedFileInfoView.ShowDialog();

                // A cancelled dialog saves nothing.
                if (!selectedFileInfoViewModel.IsNormalClosed)
                {
                    IsBusy = false;
                    return;
                }
                // Changes are saved into the currently open database for the active date range.
                SaveEventsChangesWithRange(false);
                IsBusy = false;
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при сохранении базы данных", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                IsBusy = false;
            }
        }

        protected override void saveAsDatabaseCommandExecute(object obj)
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "Файл базы данных (*.db) |*.db",
            };

            if (dialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                // The current file is remembered so it can be reopened after writing the copy.
                string oldFilePath = DBManager.FilePath;
                try
                {
                    if (File.Exists(dialog.FileName))
                    {
                        MessageBox.Show("Файл с таким именем уже существует");
                        return;
                    }
                    FileInfoList.ForEach(it => it.IsSelected = false);
                    SelectedFileInfoView selectedFileInfoView = new SelectedFileInfoView();
                    SelectedFileInfoViewModel selectedFileInfoViewModel = new SelectedFileInfoViewModel(FileInfoList);
                    selectedFileInfoView.DataContext = selectedFileInfoViewModel;
                    //TIE To Main WIndow
                    selectedFileInfoView.Owner = Application.Current.MainWindow;
                    selectedFileInfoView.DataContext = selectedFileInfoViewModel;
                    selectedFileInfoView.ShowDialog();
                    // Cancelling here returns before any database switch, so the original is still
                    // open.
                    if (!selectedFileInfoViewModel.IsNormalClosed)
                    {
                        return;
                    }
                    // The copy starts as a full duplicate of the open database. Its events tables
                    // are then truncated, and only the events within the range are written back
                    // with isSaveAs set.
                    File.Copy(DBManager.FilePath, dialog.FileName, true);
                    DBManager.OpenDatabase(dialog.FileName);
                    DataAccessManager.Initialize(dialog.FileName);
                    DataAccessManager.TrancateEventsTables();
                    SaveEventsChangesWithRange(true);
                    // Both managers are pointed back at the original so later work continues on
                    // it.
                    DBManager.OpenDatabase(oldFilePath);
                    DataAccessManager.Initialize(oldFilePath);
                }
                catch (Exception)
                {
                    // A failure in the copy leaves both managers on the original again.
                    if (DBManager.FilePath != oldFilePath)
                        DBManager.OpenDatabase(oldFilePath);
                    MessageBox.Show("Ошибка при сохранении базы данных", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        protected override void exportEventsCommandExecute(object obj)
        {
            TryCatch.BeginTryCatch(() =>
            {
                var path = "";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Документ Excel (*.xls)|*.xls;*.xlsx|PDF файл (*.pdf)|*.pdf";
                saveFileDialog.ShowDialog();
                // A cancelled dialog leaves FileName empty, and the method returns without
                // exporting.
                if (!string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    path = saveFileDialog.FileName;
                }
                else return;

                // FilterIndex is 1-based: 1 is the Excel entry, so the last argument is false
                // there and true for the PDF entry. Events are exported sorted by RecTime.
                if (saveFileDialog.FilterIndex == 1)
                    ExcelHelper.CreateEventsLiteReport(path, Events.OrderBy(it => it.RecTime).ToList(), false);
                else ExcelHelper.CreateEventsLiteReport(path, Events.OrderBy(it => it.RecTime).ToList(), true);
            }
            );
        }

        protected override bool canExportEventsCommandExecute(object obj)
        {
            // Export is enabled only while a database is open.
            return DBManager.IsConnected;
        }

        public ICommand EditPointCommand
        {
            get { return _editPointCommand; }
            set { _editPointCommand = value; }
        }

        private void editPointExecute(object obj)
        {
            CreatePointInfoView view = new CreatePointInfoView();
            CreatePointInfoViewModel viewModel = new CreatePointInfoViewModel();
            view.DataContext = viewModel;
            //TIE To Main WIndow
            view.Owner = Application.Current.MainWindow;
            view.DataContext = viewModel;
            view.ShowDialog();
            // The dialog supplies a MarkId and a name. The same create-or-update steps as the
            // event description edit follow.
            if (viewModel.IsNormalClosed)
            {
                _pointDictionaryRepsitory = new PointDictionaryRepository(DBManager.VoyageEntities);
                PointDictionary pointDictionary =
                    MarkDescriptionDictionaryViewModel.Instance.GetPointDescription(viewModel.MarkId);
                if (pointDictionary == null)
                {
                    pointDictionary = new PointDictionary()
                    {
                        Id = Guid.NewGuid(),
                        MarkId = viewModel.MarkId,
                        PointName = viewModel.Description,
                    };
                }
                else
                {
                    pointDictionary.PointName = viewModel.Description;
                }
                _pointDictionaryRepsitory.Save(pointDictionary);
                DBManager.SaveChanges();

                MarkDescriptionDictionaryViewModel.Instance.UpdateRecords();
                Events.ForEach(it => it.UpdateMarkDescription());
            }
        }
        #endregion

        #region Private methods

        private void SaveEventsChangesWithRange(bool isSaveAs)
        {
            // Preset ranges are recomputed first, so a save made long after loading still ends at
            // the current time.
            UpdateDateRange();
            RouteRecorderDevicesManager.Instance.SaveNewEventsChangesByRange(_rangeCompareFromDate, _rangeCompareByDate, isSaveAs);
        }

        /// <summary>
        /// Method for updating range date of events
        /// </summary>
        private void UpdateDateRange()
        {
            var now = DateTime.Now;
            // The switch has no default branch, so any enum value not listed here also leaves both
            // dates unchanged.
            switch (SelectedFilterDateRange)
            {
                case EventFilterDateRangeEnum.LastMonth:
                    // Preset ranges end now and reach back a fixed number of days, for example
                    // LastMonth at 15:00 covers the last 30 days up to 15:00 today.
                    _rangeCompareFromDate = now - new TimeSpan(30, 0, 0, 0);
                    _rangeCompareByDate = now;
                    break;
                case EventFilterDateRangeEnum.LastThreeMonth:
                    _rangeCompareFromDate = now - new TimeSpan(90, 0, 0, 0);
                    _rangeCompareByDate = now;
                    break;
                case EventFilterDateRangeEnum.HalfYear:
                    _rangeCompareFromDate = now - new TimeSpan(180, 0, 0, 0);
                    _rangeCompareByDate = now;
                    break;
                // Period keeps the dates the user entered through RangeCompareFromDate and
                // RangeCompareByDate.
                case EventFilterDateRangeEnum.Period:
                    break;
            }
        }

        /// <summary>
        /// Method for showing the events of the selected file within the date range
        /// </summary>
        /// <param name="isDataChanged"> the date range or the data changed, not only the selected file </param>
        private void ChangeEventsList(bool isDataChanged)
        {
            // Only a data or range change recomputes the range and checks the file list; a bare
            // selection change skips this block.
            if (isDataChanged)
            {
                UpdateDateRange();
                var fileInfoItems = RouteRecorderDevicesManager.Instance.FileInfoItems;
                // initializeData ends by calling back here; by then the list holds the manager's
                // files, so it is rebuilt only once.
                if (fileInfoItems != null && (FileInfoList == null ||
                    !new HashSet<FileInfoModel>(FileInfoList).SetEquals(fileInfoItems.Where(it => it.AllEvents.Any()))))
                {
                    initializeData();
                    return;
                }
                // When the selected file is no longer listed, the first file is selected, or null
                // if the list is empty; that null yields an empty event list below.
                if (FileInfoList != null && !FileInfoList.Contains(_selectedFileInfo))
                {
                    _selectedFileInfo = FileInfoList.FirstOrDefault();
                    RaisePropertyChanged(() => SelectedFileInfo);
                }
            }
            // Period's end is the picked day's midnight: its events are listed through that day.
            var byDate = SelectedFilterDateRange == EventFilterDateRangeEnum.Period ? _rangeCompareByDate.Date.AddDays(1).AddTicks(-1) : _rangeCompareByDate;
            // A new collection is built each time and announced, instead of editing the existing
            // one in place.
            Events = _selectedFileInfo == null
                ? new ObservableCollection<EventWPFModel>()
                : new ObservableCollection<EventWPFModel>(_selectedFileInfo.GetEventsByDateRange(_rangeCompareFromDate, byDate));
            RaisePropertyChanged(() => Events);
        }

        /// <summary>
        /// Method for DispatchTimer tick handling
        /// </summary>
        /// <param name="sender"> message sender </param>
        /// <param name="e"> amount time elepsed from last tick </param>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Database data is read on a tick once a database is open and the manager reports it
            // has not been read yet.
            if (!RouteRecorderDevicesManager.Instance.IsDBDataRead && DBManager.IsConnected)
            {
                RouteRecorderDevicesManager.Instance.ReadData();
            }

            // Device polling runs only while a database is open and no recorder is connected; a
            // failed connection attempt is retried on the next tick.
            if (!RouteRecorderInfoManager.Instance.IsConnected && DBManager.IsConnected)
            {
                IsDeviceConnected = RouteRecorderInfoManager.Instance.ConnectToRouteRecorder();
                if (IsDeviceConnected)
                {
                    try
                    {
                        IsBusy = true;
                        // The device data is read from the root of the recorder's drive, and the
                        // lists are reloaded. An exception shows its message and clears the busy
                        // state.
                        RouteRecorderDevicesManager.Instance.ReadDeviceData(RouteRecorderInfoManager.Instance.RouteRecorderDriveInfo.RootDirectory.FullName);
                        ChangeEventsList(true);
                        IsBusy = false;
                        MessageBox.Show("Данные с транспортного модуля успешно считаны");
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(string.Format("Произошла ошибка. Текст ошибки {0}", exception.Message));
                        IsBusy = false;
                    }
                }
            }
        }

        /// <summary>
        /// Method for Data initilization
        /// </summary>
        private void initializeData()
        {
            // The field is filled directly with the manager's files that have events, so the
            // property's notification fires only once, on the sorted list.
            _fileInfoList =
                new ObservableCollection<FileInfoModel>(
                    RouteRecorderDevicesManager.Instance.FileInfoItems.Where(it => it.AllEvents.Any()));
            // Files are ordered newest first by the time of their last event; for example, a file
            // ending at 12:00 precedes one ending at 10:00. Every file kept has at least one
            // event, so Last never runs on an empty list.
            FileInfoList = new ObservableCollection<FileInfoModel>(FileInfoList.OrderByDescending(it => it.AllEvents.Last().RecTime));
            ChangeEventsList(true);
        }
        #endregion
    }
}
