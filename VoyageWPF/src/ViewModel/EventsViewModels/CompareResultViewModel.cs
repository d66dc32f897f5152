/*
 * Compares events read from a route recorder with the events a facility's bypass schedule
 * predicts, and builds the table the view binds to. Opening a database loads stations and
 * facilities, then ties each device file to the first facility whose mark ids cover enough of its
 * events. A two-second timer loads database data and reads a newly attached device.
 * compareRangeChanged fills _dest with the selected facility's recorded events for the chosen
 * range; getCompareReport then generates _source, diffs the two and relabels the rows. Station and
 * all-station reports rerun this path per facility by swapping _selectedFacility and
 * _facilityItems.
 */
using DifferenceEngine;
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using MSCompactDBModel;
using Model.Repository;
using Model.Repository.Implementation;
using Model.Repository.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using VoyageWPF.CompareCalculate;
using VoyageWPF.DataAccess;
using VoyageWPF.DataAccess.Interfaces;
using VoyageWPF.DB;
using VoyageWPF.EventGeneration;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.Enums;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.View.EventsViews;

namespace VoyageWPF.ViewModel.EventsViewModels
{
    /// <summary>
    /// Отображает результат сравнения событий графика.
    /// </summary>
    public class CompareResultViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Ссылка на интерфейс, работающий с таблицей событий в БД.
        /// </summary>
        private IEventModelRepository _eventModelRepository;
        /// <summary>
        /// Ссылка на интерфейс, работающий с таблицей маршрутных точек в БД.
        /// </summary>
        private IFacilityRepository _facilityRepository;
        /// <summary>
        /// Ссылка на интерфейс, работающий с таблицей Станций в БД.
        /// </summary>
        private IStationInfoRepository _stationInfoRepository;
        /// <summary>
        /// Таймер считывания данных из транспортного модуля.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// Ссылка на класс, формирующий события обхода.
        /// </summary>
        private CreateBypassEvents _bypassHelper = new CreateBypassEvents();
        /// <summary>
        /// Список отображаемых событий.
        /// </summary>
        private List<EventWPFModel> _compareResult;
        /// <summary>
        /// Ссылка на класс, сравнивающий списки событий.
        /// </summary>
        private DiffEngine _diffEngine = new DiffEngine();
        /// <summary>
        /// Список событий из графика.
        /// </summary>
        private DiffList<EventWPFModel> _source;
        /// <summary>
        /// Список событий из транспортного модуля.
        /// </summary>
        private DiffList<EventWPFModel> _dest;
        /// <summary>
        /// Выбранный диапазон сравнения.
        /// </summary>
        private CompareResultFilterEnum _selectedCompareRange;
        /// <summary>
        /// Выбранный объект.
        /// </summary>
        private FacilityModel _selectedFacility;
        /// <summary>
        /// Выбранная станция.
        /// </summary>
        private StationInfoModel _selectedStationInfoModel;
        /// <summary>
        /// Отображать только ошибки.
        /// </summary>
        private bool _isDisplayOnlyError;
        /// <summary>
        /// Список объектов, выбранной станции.
        /// </summary>
        private ObservableCollection<FacilityModel> _facilityItems;
        /// <summary>
        /// Список станций.
        /// </summary>
        private ObservableCollection<StationInfoModel> _stationInfoItems;
        /// <summary>
        /// Флаг, отвечающий за подключение транспортного модуля.
        /// </summary>
        private bool _isDeviceConnected;
        /// <summary>
        /// Идет ли какая-то долгая операция?
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Происходит ли в данный момент сравнение по временному диапазону?
        /// </summary>
        private bool _isRangeCompare;
        /// <summary>
        /// Начиная с какой даты надо сравнивать?
        /// </summary>
        private DateTime _rangeCompareFromDate;
        /// <summary>
        /// До какой даты надо сравнивать?
        /// </summary>
        private DateTime _rangeCompareByDate;
        /// <summary>
        /// Список событий из транспортного модуля.
        /// </summary>
        private List<EventWPFModel> _destination;
        /// <summary>
        /// Включена ли по секторам разбивка по объекту?
        /// </summary>
        private bool _isReportBySector;
        /// <summary>
        /// Включена ли по отдельным постам разбивка по объекту?
        /// </summary>
        private bool _isReportByPost;
        /// <summary>
        /// Enable flags for the facility and station selectors. The report-mode branches set them:
        /// both are off for ByAll, and only the facility selector is off for BySector.
        /// </summary>
        private bool _isFacilityItemsEnable = true;
        private bool _isStationInfoItemsEnable = true;
        /// <summary>
        /// ByAll is the starting mode, so the parameterless recalculateEventFilterChanged builds
        /// the all-station report until this flag is cleared.
        /// </summary>
        private bool _isReportByAll = true;
        /// <summary>
        /// Список всех объектов
        /// </summary>
        private IEnumerable<FacilityModel> _allFacilities;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Save, save-as, clear and the no-schedule report are enabled only while a database is
        /// open. The timer polls every two seconds for database data and an attached device. The
        /// range is set last; its setter recomputes only once device data has been read from the
        /// database.
        /// </summary>
        public CompareResultViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            SaveDatabaseCommand = new RelayCommand(x => saveDatabaseCommandExecute(x), x => isDatabaseConnected(x));
            SaveAsDatabaseCommand = new RelayCommand(x => saveAsDatabaseCommandExecute(x), x => isDatabaseConnected(x));
            OpenDatabaseCommand = new RelayCommand(x => openDatabaseExecute(x));
            ExportEventsCommand = new RelayCommand(x => exportEventsCommandExecute(x), x => canExportEventsCommandExecute(x));
            GetFullReportCommand = new RelayCommand(x => getFullReportCommandExecute(x), x => canGetFullReportCommandExecute(x));
            ShowReportWithoutCompareCommand = new RelayCommand(x => showReportWithoutCompareCommandExecute(x), x => isDatabaseConnected(x));
            ClearEventsCommand = new RelayCommand(x => ClearEventsCommandExecute(x), x => isDatabaseConnected(x));
            _timer = new DispatcherTimer();
            _timer.Tick += new EventHandler(dispatcherTimer_Tick);
            _timer.Interval = new TimeSpan(0, 0, 2);
            _timer.Start();
            SelectedCompareRange = CompareResultFilterEnum.Newest;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Halts the two-second polling; after this the timer starts no further reads or connection
        /// attempts.
        /// </summary>
        protected void StopTimer()
        {
            _timer.Stop();
        }

        #endregion Methods

        #region Properties

        public bool IsDBConnected
        {
            // Read live from DBManager with no notification of its own, so openDatabaseExecute
            // raises the change itself after a database opens.
            get { return DBManager.IsConnected; }
        }

        /// <summary>
        /// Свойство, отвечающее за подключение транспортного модуля.
        /// </summary>
        public bool IsDeviceConnected
        {
            get
            {
                return _isDeviceConnected;
            }
            set
            {
                // Written by every connection attempt in dispatcherTimer_Tick, so a failed attempt
                // sets it back to false.
                _isDeviceConnected = value;
                RaisePropertyChanged(() => IsDeviceConnected);
            }
        }

        /// <summary>
        /// Идет ли какая-то долгая операция?
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Set to true around opening, saving and device reading; each catch path in those
                // methods sets it back to false.
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Reset to an empty list on each comparison; the diff results are placed only in
        /// Destination.
        /// </summary>
        public DiffList<EventWPFModel> Source { get; set; }

        /// <summary>
        /// Список событий из транспортного модуля.
        /// </summary>
        public List<EventWPFModel> Destination
        {
            get { return _destination; }
            // Raises no change notification; compare and the report-mode branches raise it after
            // they assign a value.
            set
            {
                _destination = value;
            }
        }

        /// <summary>
        /// Выбранный диапазон сравнения.
        /// </summary>
        public CompareResultFilterEnum SelectedCompareRange
        {
            get { return _selectedCompareRange; }
            set
            {
                // No PropertyChanged is raised here. Until device data has been read from the
                // database the value is only stored. After that, _dest is rebuilt for the new
                // range first, because the report rebuild diffs whatever _dest holds.
                // dispatcherTimer_Tick reassigns the current value to force this rebuild.
                _selectedCompareRange = value;
                if (RouteRecorderDevicesManager.Instance.IsDBDataRead)
                {
                    compareRangeChanged();
                    recalculateEventFilterChanged();
                }
            }
        }

        /// <summary>
        /// Список типов диапазонов сравнения.
        /// </summary>
        public IEnumerable<CompareResultFilterEnum> CompareRangeEnumTypeValues
        {
            // Offers every enum member, in declaration order, as a range choice.
            get { return Enum.GetValues(typeof(CompareResultFilterEnum)).Cast<CompareResultFilterEnum>(); }
        }

        /// <summary>
        /// Происходит ли рассчет по временному диапазону?
        /// </summary>
        public bool IsRangeCompare
        {
            get { return _isRangeCompare; }
            set
            {
                _isRangeCompare = value;
                RaisePropertyChanged(() => IsRangeCompare);
            }
        }

        /// <summary>
        /// Начиная с какой даты надо сравнивать?
        /// </summary>
        public DateTime RangeCompareFromDate
        {
            get { return _rangeCompareFromDate; }
            set
            {
                // A start later than now, or later than the end date, is refused with a message
                // and the field keeps its old value. While the end date is still DateTime.MinValue
                // every later start is refused. For that case the Period branch of
                // compareRangeChanged seeds both fields directly.
                if (value > DateTime.Now || value > RangeCompareByDate)
                {
                    MessageBox.Show("Неверная дата");
                }
                else
                {
                    _rangeCompareFromDate = value;
                    // Rebuilds the report for the active mode. For the month-based presets,
                    // compareRangeChanged then overwrites this start with its own midnight-based
                    // value.
                    recalculateEventFilterChanged();
                    RaisePropertyChanged(() => RangeCompareFromDate);
                }
            }
        }

        /// <summary>
        /// До какой даты надо сравнивать?
        /// </summary>
        public DateTime RangeCompareByDate
        {
            get { return _rangeCompareByDate; }
            set
            {
                // An end later than now, or earlier than the start, is refused with a message and
                // nothing changes.
                if (value > DateTime.Now || value < RangeCompareFromDate)
                {
                    MessageBox.Show("Неверная дата");
                }
                else
                {
                    _rangeCompareByDate = value;
                    recalculateEventFilterChanged();
                    RaisePropertyChanged(() => RangeCompareByDate);
                }
            }
        }

        /// <summary>
        /// Выбранный объект.
        /// </summary>
        public FacilityModel SelectedFacility
        {
            get
            {
                return _selectedFacility;
            }
            set
            {
                // Setting a facility rebuilds _dest and shows that facility's single diff,
                // whatever report mode is on. Null only clears the selection and leaves the table
                // as it was.
                _selectedFacility = value;
                if (_selectedFacility != null)
                {
                    compareRangeChanged();
                    compare();
                }
                RaisePropertyChanged(() => SelectedFacility);
            }
        }

        /// <summary>
        /// Выбранная станция.
        /// </summary>
        public StationInfoModel SelectedStationInfoModel
        {
            get
            {
                return _selectedStationInfoModel;
            }
            set
            {
                // The facility list comes from a repository query for the station. Its first
                // facility is chosen through SelectedFacility, so a station change at once runs
                // that facility's comparison. A null station keeps the previous facility list. No
                // PropertyChanged is raised for the station itself.
                _selectedStationInfoModel = value;
                if (_selectedStationInfoModel != null)
                    FacilityItems = new ObservableCollection<FacilityModel>(_facilityRepository
                    .GetAllByStationInfoId(_selectedStationInfoModel.Id).Select(ModelMapper.FacilityToModel));
                SelectedFacility = _facilityItems.FirstOrDefault();
            }
        }

        /// <summary>
        /// Отображать ли столбец с ID метки?
        /// </summary>
        public bool IsShowMarkIdColumn
        {
            // Read from application settings on every get and never announced as changed.
            get { return Properties.Settings.Default.IsShowMarkId; }
        }

        /// <summary>
        /// Отображать только ошибки.
        /// </summary>
        public bool IsDisplayOnlyError
        {
            get { return _isDisplayOnlyError; }
            set
            {
                // Stored before the rebuild because filterEvent reads this field while each
                // comparison is assembled.
                _isDisplayOnlyError = value;
                // The report mode that is on is built again: one facility, its station or all.
                recalculateEventFilterChanged();
            }
        }

        /// <summary>
        /// Список объектов, выбранной станции.
        /// </summary>
        public ObservableCollection<FacilityModel> FacilityItems
        {
            get { return _facilityItems; }
            set
            {
                _facilityItems = value;
                RaisePropertyChanged(() => FacilityItems);
            }
        }

        public bool IsFacilityItemsEnable
        {
            get { return _isFacilityItemsEnable; }
            set
            {
                _isFacilityItemsEnable = value;
                RaisePropertyChanged(() => IsFacilityItemsEnable);
            }
        }

        /// <summary>
        /// Список станций.
        /// </summary>
        public ObservableCollection<StationInfoModel> StationInfoItems
        {
            get { return _stationInfoItems; }
            set
            {
                _stationInfoItems = value;
                RaisePropertyChanged(() => StationInfoItems);
            }
        }

        public bool IsStationInfoItemsEnable
        {
            get { return _isStationInfoItemsEnable; }
            set
            {
                _isStationInfoItemsEnable = value;
                RaisePropertyChanged(() => IsStationInfoItemsEnable);
            }
        }

        /// <summary>
        /// Включена ли по общей разбивка по всем объектам?
        /// </summary>
        public bool IsReportByAll
        {
            get { return _isReportByAll; }
            set
            {
                _isReportByAll = value;
                RaisePropertyChanged(() => IsReportByAll);
                // Only setting a flag to true triggers a rebuild, and only with a database open.
                // Clearing a flag does nothing, so the mode changes when the next flag is set to
                // true.
                if (isDatabaseConnected(null) && _isReportByAll) recalculateEventFilterChanged(CompareResultFacilityFilterEnum.ByAll);
            }
        }

        /// <summary>
        /// Включена ли по секторам разбивка по объекту?
        /// </summary>
        public bool IsReportBySector
        {
            get { return _isReportBySector; }
            set
            {
                _isReportBySector = value;
                RaisePropertyChanged(() => IsReportBySector);
                // A true value with an open database rebuilds the report over the selected
                // station's facilities.
                if (isDatabaseConnected(null) && _isReportBySector) recalculateEventFilterChanged(CompareResultFacilityFilterEnum.BySector);
            }
        }

        /// <summary>
        /// Включена ли по отдельным постам разбивка по объекту?
        /// </summary>
        public bool IsReportByPost
        {
            get { return _isReportByPost; }
            set
            {
                _isReportByPost = value;
                RaisePropertyChanged(() => IsReportByPost);
                // A true value with an open database rebuilds _dest and diffs only the selected
                // facility.
                if (isDatabaseConnected(null) && _isReportByPost) recalculateEventFilterChanged(CompareResultFacilityFilterEnum.ByPost);
            }
        }
        #endregion Properties

        #region Commands

        /// <summary>
        /// Команда, запускающая открытие окна со сводной таблицей.
        /// </summary>
        public ICommand GetFullReportCommand { get; set; }
        /// <summary>
        /// The summary for every facility now in _facilityItems is computed once, before the dialog
        /// opens, and passed to FullReportViewModel. The selected facility is restored afterwards.
        /// </summary>
        private void getFullReportCommandExecute(object obj)
        {
            var dlg = new FullReportView();
            var viewModel = new FullReportViewModel(EventAggregator, getFullReportEvents());
            dlg.DataContext = viewModel;
            dlg.ShowDialog();
        }
        private bool canGetFullReportCommandExecute(object obj)
        {
            // Needs a facility and device data already read from the database, because each
            // per-facility pass reads the device file list.
            return _selectedFacility != null && RouteRecorderDevicesManager.Instance.IsDBDataRead;
        }

        /// <summary>
        /// Команда, запускающая открытие БД с данными для сравнения.
        /// </summary>
        public ICommand OpenDatabaseCommand { get; set; }
        protected virtual void openDatabaseExecute(object obj)
        {
            var dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "Файл базы данных (*.db) |*.db";
            if (dlg.ShowDialog(Application.Current.MainWindow) == true)
            {
                try
                {
                    IsBusy = true;
                    // DBManager is switched to the chosen file first. initializeData then builds
                    // repositories on its entities and ties device files to facilities. Only after
                    // that is IsDBConnected announced.
                    DBManager.OpenDatabase(dlg.FileName);
                    initializeData();
                    IsBusy = false;
                    RaisePropertyChanged(() => IsDBConnected);
                }
                catch (System.Data.EntityException)
                {
                    // An EntityException is reported as a wrong database file; any other exception
                    // shows its own message. Both paths clear IsBusy.
                    MessageBox.Show(string.Format("Ошибка при открытии БД. Выбран неверный файл базы данных"), "", MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    IsBusy = false;
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Ошибка при открытии БД. Текст ошибки {0}", e.Message), "",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Команда, запускающая сохранение списка событий.
        /// </summary>
        public ICommand SaveDatabaseCommand { get; set; }
        protected virtual void saveDatabaseCommandExecute(object obj)
        {
            try
            {
                IsBusy = true;
                // Saves with isSaveAs false over the dates of the selected compare range. Any
                // exception becomes one generic message and IsBusy is cleared.
                SaveEventsChangesWithRange(false);
                IsBusy = false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Ошибка при сохранении базы данных", "", MessageBoxButton.OK, MessageBoxImage.Error);
                IsBusy = false;
            }
        }

        public ICommand SaveAsDatabaseCommand { get; set; }
        protected virtual void saveAsDatabaseCommandExecute(object obj)
        {
            var dlg = new SaveFileDialog();
            dlg.Filter = "Файл базы данных (*.db) |*.db";
            if (dlg.ShowDialog(Application.Current.MainWindow) == true)
            {
                // The open path is kept so the original can be reopened once the copy has been
                // written.
                var filePath = DBManager.FilePath;
                try
                {
                    // An existing target name is refused, so File.Copy is only reached for a name
                    // that does not exist yet.
                    if (File.Exists(dlg.FileName))
                    {
                        MessageBox.Show("Файл с таким именем уже существует");
                        return;
                    }

                    // The order matters. The current file is copied, then DBManager and
                    // DataAccessManager are both pointed at the copy. The changes are saved with
                    // isSaveAs true while the copy is open, and then both are pointed back at the
                    // original.
                    File.Copy(DBManager.FilePath, dlg.FileName, true);
                    DBManager.OpenDatabase(dlg.FileName);
                    DataAccessManager.Initialize(dlg.FileName);
                    SaveEventsChangesWithRange(true);
                    DBManager.OpenDatabase(filePath);
                    DataAccessManager.Initialize(filePath);
                }
                catch (Exception)
                {
                    // A failure in the copy leaves both managers on the original again.
                    if (DBManager.FilePath != filePath)
                        DBManager.OpenDatabase(filePath);
                    MessageBox.Show("Ошибка при сохранении базы данных", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Команда, запускающая экспорт результатов сравнения.
        /// </summary>
        public ICommand ExportEventsCommand { get; set; }
        protected virtual void exportEventsCommandExecute(object obj)
        {
            // TryCatch.BeginTryCatch wraps the whole export. Closing the dialog without a name
            // leaves FileName empty and ends the export.
            TryCatch.BeginTryCatch(() =>
            {
                var fileName = "";
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = @"Документ Excel (*.xls)|*.xls;*.xlsx|PDF файл (*.pdf)|*.pdf";
                saveFileDialog.ShowDialog();
                if (!String.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    fileName = saveFileDialog.FileName;
                }
                else
                {
                    return;
                }
                // FilterIndex counts filter entries from 1. Index 1 is the Excel entry; any other
                // index is the PDF entry, which passes true as the third argument. The rows
                // exported are the current Destination.
                if (saveFileDialog.FilterIndex == 1)
                    ExcelHelper.CreateEventsReport(fileName, Destination,false, true);
                else ExcelHelper.CreateEventsReport(fileName, Destination,true, true);
            });
        }
        protected virtual bool canExportEventsCommandExecute(object obj)
        {
            // Export needs an open database and a selected facility.
            return DB.DBManager.IsConnected && _selectedFacility != null;
        }

        /// <summary>
        /// Команда, запускающая создание отчета о соответствии ID меток без сравнения с графиком.
        /// </summary>
        public ICommand ShowReportWithoutCompareCommand { get; set; }
        private void showReportWithoutCompareCommandExecute(object obj)
        {
            // Opens the schedule-free report as a modal dialog; none of this view model's lists
            // are passed to it.
            var viewModel = new CompareWithoutScheduleViewModel();
            var dlg = new CompareWithoutScheduleView();
            dlg.DataContext = viewModel;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Очистка таблицы с событиями.
        /// </summary>
        public ICommand ClearEventsCommand { get; set; }
        private void ClearEventsCommandExecute(object obj)
        {
            try
            {
                // Any failure becomes a single message. Destination is not refreshed after the
                // call.
                DataAccessManager.TrancateEventsTables();
            }
            catch (Exception e)
            {
                MessageBox.Show("Не удалось очистить хранилище");
            }
        }
        #endregion Commands

        #region PrivateMethods

        private void SaveEventsChangesWithRange(bool isSaveAs)
        {
            // UpdateDateRange first moves the preset windows so they end at the current moment.
            // Newest saves from DateTime.MinValue to now, which leaves the start unbounded. Every
            // other range uses the two date fields, and for Period those are the user's chosen
            // dates.
            UpdateDateRange();
            if (SelectedCompareRange == CompareResultFilterEnum.Newest)
                RouteRecorderDevicesManager.Instance.SaveNewEventsChangesByRange(DateTime.MinValue, DateTime.Now, isSaveAs);
            else
            {
                RouteRecorderDevicesManager.Instance.SaveNewEventsChangesByRange(RangeCompareFromDate, RangeCompareByDate, isSaveAs);
            }
        }

        private void UpdateDateRange()
        {
            // Presets keep the current time of day, unlike compareRangeChanged, which counts from
            // midnight. At 14:30, LastMonth gives a start 30 days earlier at 14:30 and an end of
            // now. Period keeps the user's dates. Newest matches no case and leaves both fields as
            // they were.
            var now = DateTime.Now;
            switch (SelectedCompareRange)
            {
                case CompareResultFilterEnum.LastMonth:
                    _rangeCompareFromDate = now - new TimeSpan(30, 0, 0, 0);
                    _rangeCompareByDate = now;
                    break;

                case CompareResultFilterEnum.LastThreeMonth:
                    _rangeCompareFromDate = now - new TimeSpan(90, 0, 0, 0);
                    _rangeCompareByDate = now;
                    break;

                case CompareResultFilterEnum.HalfYear:
                    _rangeCompareFromDate = now - new TimeSpan(180, 0, 0, 0);
                    _rangeCompareByDate = now;
                    break;

                case CompareResultFilterEnum.Period:
                    break;
            }
        }

        private List<EventWPFModel> getFullReportEvents()
        {
            // Runs the single-facility path for each facility in _facilityItems by assigning the
            // field directly, which bypasses the SelectedFacility setter and its notification.
            // Each pass rebuilds _dest and stamps every row with that facility's name and id. Only
            // _selectedFacility is restored at the end: _dest and _source keep the last facility's
            // data. An empty _facilityItems yields an empty list.
            var result = new List<EventWPFModel>();
            var tmpFacility = _selectedFacility;

            foreach (var facility in _facilityItems)
            {
                _selectedFacility = facility;
                // compareRangeChanged must run before getCompareReport. The diff reads _dest, so
                // without it the previous facility's events would be compared.
                compareRangeChanged();
                var compareResult = getCompareReport();
                compareResult.ForEach(it => it.FacilityName = _selectedFacility.Name);
                compareResult.ForEach(it => it.FacilityId = _selectedFacility.Id);
                result.AddRange(compareResult);
            }
            _selectedFacility = tmpFacility;
            return result;
        }

        private void recalculateEventFilterChanged(CompareResultFacilityFilterEnum compareFilter)
        {
            // ByAll walks every station and replaces _facilityItems, without notification, with
            // that station's facilities from _allFacilities. It then sorts the combined rows by
            // RecTime, and _facilityItems is left holding the last station's list. BySector does
            // the same for the selected station only and keeps the per-facility order. ByPost
            // rebuilds _dest and diffs the selected facility alone.
            switch (compareFilter)
            {
                case CompareResultFacilityFilterEnum.ByAll:
                    IsStationInfoItemsEnable = false;
                    IsFacilityItemsEnable = false;
                    var tmpDestination = new List<EventWPFModel>();
                    foreach(var stationInfoModel in StationInfoItems)
                    {
                        _facilityItems = new ObservableCollection<FacilityModel>(_allFacilities.Where(it => it.StationInfoId == stationInfoModel.Id));
                        tmpDestination.AddRange(getFullReportEvents());
                    }
                    Destination = tmpDestination.OrderBy(it => it.RecTime).ToList();
                    RaisePropertyChanged(() => Destination);
                    break;

                case CompareResultFacilityFilterEnum.BySector:
                    IsStationInfoItemsEnable = true;
                    IsFacilityItemsEnable = false;
                    _facilityItems = new ObservableCollection<FacilityModel>(_allFacilities.Where(it => it.StationInfoId == SelectedStationInfoModel.Id));

                    Destination = getFullReportEvents();
                    RaisePropertyChanged(() => Destination);
                    break;

                case CompareResultFacilityFilterEnum.ByPost:
                    IsStationInfoItemsEnable = true;
                    IsFacilityItemsEnable = true;
                    compareRangeChanged();
                    compare();
                    break;
            }
        }

        private void recalculateEventFilterChanged()
        {
            // Picks the mode from the flags in the fixed order ByAll, BySector, ByPost and repeats
            // the branches of the overload above, so a change to one branch must be made in both
            // methods. If no flag is set, nothing is rebuilt.
            if (IsReportByAll)
            {
                IsStationInfoItemsEnable = false;
                IsFacilityItemsEnable = false;
                var tmpDestination = new List<EventWPFModel>();
                foreach (var stationInfoModel in StationInfoItems)
                {
                    _facilityItems = new ObservableCollection<FacilityModel>(_allFacilities.Where(it => it.StationInfoId == stationInfoModel.Id));
                    tmpDestination.AddRange(getFullReportEvents());
                }
                Destination = tmpDestination.OrderBy(it => it.RecTime).ToList();
                RaisePropertyChanged(() => Destination);
            }
            else if (IsReportBySector)
            {
                IsStationInfoItemsEnable = true;
                IsFacilityItemsEnable = false;
                _facilityItems = new ObservableCollection<FacilityModel>(_allFacilities.Where(it => it.StationInfoId == SelectedStationInfoModel.Id));

                Destination = getFullReportEvents();
                RaisePropertyChanged(() => Destination);
            }
            else if (IsReportByPost)
            {
                IsStationInfoItemsEnable = true;
                IsFacilityItemsEnable = true;
                compareRangeChanged();
                compare();
            }
        }

        /// <summary>
        /// Открыта ли БД с данными.
        /// </summary>
        protected bool isDatabaseConnected(object obj)
        {
            // Shared CanExecute predicate: the command parameter is ignored and only DBManager's
            // connection state counts.
            return DBManager.IsConnected;
        }

        private void calculateFileInfoProbabilityFacility(IEnumerable<FacilityModel> allFacility)
        {
            // The database data is read first if it has not been read yet, so FileInfoItems is
            // filled before the loop.
            var instance = RouteRecorderDevicesManager.Instance;
            if (!instance.IsDBDataRead)
                instance.ReadData();

            foreach (FileInfoModel fileContent in instance.FileInfoItems)
            {
                // First pass, for files with new events. Each facility's expected bypass events
                // are generated from one day before the first new event to the last one, so the
                // lists are taken as ordered by RecTime. The first facility in allFacility whose
                // score reaches PrababilityCoef wins, not the highest scorer. The file's new
                // events, and its stored events without a facility, are stamped with that id and
                // saved.
                if (fileContent.NewEventModels.Any())
                {
                    foreach (var facilityModel in allFacility)
                    {
                        var bypass =
                            _bypassHelper.CreateEvents(fileContent.NewEventModels.First().RecTime - new TimeSpan(1, 0, 0, 0),
                                   fileContent.NewEventModels.Last().RecTime, facilityModel);
                        if (markIdInFacilityEntryProbability(fileContent.NewEventModels.ToList(), bypass) >=
                            Properties.Settings.Default.PrababilityCoef)
                        {
                            fileContent.ProbabilityFacilityId = facilityModel.Id;
                            fileContent.NewEventModels.ToList().ForEach(it => it.FacilityId = facilityModel.Id);
                            var memoryEvents = fileContent.EventModels.Where(it => it.FacilityId == null).ToList();
                            memoryEvents.ForEach(item => item.FacilityId = facilityModel.Id);
                            instance.SaveEventsChanges(memoryEvents);
                            instance.SaveEventsChanges(fileContent.NewEventModels);
                            break;
                        }
                    }
                }
                // Second pass, for stored events still without a facility, whether or not the file
                // had new events. The same score is taken on those events alone, and the first
                // facility that passes gets them saved with its id.
                var memEvents = fileContent.EventModels.Where(it => it.FacilityId == null).ToList();
                if (memEvents.Any())
                {
                    foreach (var facilityModel in allFacility)
                    {
                        var bypass =
                            _bypassHelper.CreateEvents(memEvents.First().RecTime - new TimeSpan(1, 0, 0, 0),
                                   memEvents.Last().RecTime, facilityModel);

                        if (markIdInFacilityEntryProbability(memEvents, bypass) >= Properties.Settings.Default.PrababilityCoef)
                        {
                            fileContent.ProbabilityFacilityId = facilityModel.Id;
                            var memoryEvents = memEvents.Where(it => it.FacilityId == null).ToList();
                            memoryEvents.ForEach(item => item.FacilityId = facilityModel.Id);
                            instance.SaveEventsChanges(memoryEvents);
                            break;
                        }
                    }
                }
            }
            // The warning appears when any new event in any file is still unassigned and the
            // selected station's facility list is not empty.
            if (instance.FileInfoItems.Any(it => it.NewEventModels.Any(item => item.FacilityId == null)) && FacilityItems.Any())
            {
                MessageBox.Show("Не удалось установить к какому объекту принадлежат считанные данные " +
                                "из транспортного модуля.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private double markIdInFacilityEntryProbability(List<EventWPFModel> newEvents, List<EventWPFModel> bypassEvents)
        {
            // Sums, over each distinct bypass mark id, the share of new events that carry it. Each
            // event matches at most one distinct id, so the sum is the fraction of new events
            // whose mark appears in the bypass, between 0 and 1. Example: with 10 new events, of
            // which 6 have mark A, 2 mark B and 2 mark C, and bypass marks A and B, the score is
            // 0.6 + 0.2 = 0.8. Both callers pass non-empty lists, so the division never sees zero.
            var distinctBypassEvents = getDistinct(bypassEvents);
            double result = 0;
            int newEventsCount = newEvents.Count();
            int entryCount;
            foreach (var distinctBypassEvent in distinctBypassEvents)
            {
                entryCount = newEvents.Count(it => it.MarkId == distinctBypassEvent.MarkId);
                result += ((double)entryCount / newEventsCount);
            }
            return result;
        }

        private IEnumerable<EventWPFModel> getDistinct(IEnumerable<EventWPFModel> events)
        {
            // Keeps the first event for each MarkId, in order of first appearance; the grouping
            // key is an anonymous type holding only MarkId.
            return events.GroupBy(p => new { p.MarkId }).Select(mygroup => mygroup.First()).ToList();
        }

        private void filterEvent()
        {

            // Works on the backing field, not the Destination setter, and runs after Destination
            // is filled in getCompareReport. When only errors are shown it drops every NoChange
            // row and keeps all other statuses.
            if (_isDisplayOnlyError)
                _destination = new DiffList<EventWPFModel>(_destination.Where(it => it.DiffStatus != DiffResultSpanStatus.NoChange));
        }

        private void compareRangeChanged()
        {
            // IsRangeCompare is cleared on every call and set again only by Period. Without a
            // selected facility, _dest keeps whatever it held before.
            IsRangeCompare = false;
            if (_selectedFacility == null)
            {
                return;
            }
            var devicesManager = RouteRecorderDevicesManager.Instance;
            var now = DateTime.Now;
            // Month-based presets count from today's midnight. Each fetch window is one day wider
            // than the range on both sides, and getCompareReport later cuts the events to the
            // range.
            var nowWithoutTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            switch (_selectedCompareRange)
            {
                case CompareResultFilterEnum.Newest:
                    #region Newest

                    // Only files holding at least one new event for the facility contribute. All
                    // of such a file's new events, including those of other facilities, are set to
                    // Delete, but only this facility's are added. This list is not sorted.
                    _dest = new DiffList<EventWPFModel>();
                    foreach (FileInfoModel fileInfo in devicesManager.FileInfoItems)
                    {
                        if (fileInfo.NewEventModels.Any(it => it.FacilityId == _selectedFacility.Id))
                        {
                            fileInfo.NewEventModels.ForEach(it => it.DiffStatus = DiffResultSpanStatus.Delete);
                            _dest.AddRange(
                                fileInfo.NewEventModels.Where(it => it.FacilityId == _selectedFacility.Id));
                        }
                    }

                    break;

                    #endregion Newest

                case CompareResultFilterEnum.LastMonth:
                    #region LastMonth

                    _dest = new DiffList<EventWPFModel>();
                    // With today's midnight as T, the start becomes T minus 30 days and the files
                    // are queried from T minus 31 days to T plus one day. A file is used only if
                    // that window holds an event of this facility. The merged events are then cut
                    // to that facility and sorted by RecTime.
                    _rangeCompareFromDate = nowWithoutTime - new TimeSpan(30, 0, 0, 0);
                    foreach (FileInfoModel fileInfo in devicesManager.FileInfoItems)
                    {
                        var compareList = fileInfo.GetEventsByDateRange(nowWithoutTime - new TimeSpan(31, 0, 0, 0),
                            nowWithoutTime.AddDays(1));

                        if (compareList.Any(it => it.FacilityId == _selectedFacility.Id))
                            _dest.AddRange(compareList);
                    }
                    _dest = new DiffList<EventWPFModel>(_dest.Where(it => it.FacilityId == _selectedFacility.Id).OrderBy(it => it.RecTime));
                    break;

                #endregion LastMonth

                case CompareResultFilterEnum.LastThreeMonth:
                    #region LastThreeMonth

                    _dest = new DiffList<EventWPFModel>();
                    // Same as LastMonth but with 90 days, so the query starts at T minus 91 days.
                    _rangeCompareFromDate = nowWithoutTime - new TimeSpan(90, 0, 0, 0);
                    foreach (FileInfoModel fileInfo in devicesManager.FileInfoItems)
                    {
                        var compareList = fileInfo.GetEventsByDateRange(_rangeCompareFromDate.AddDays(-1),
                            nowWithoutTime.AddDays(1));

                        if (compareList.Any(it => it.FacilityId == _selectedFacility.Id))
                            _dest.AddRange(compareList);
                    }
                    _dest = new DiffList<EventWPFModel>(_dest.Where(it => it.FacilityId == _selectedFacility.Id).OrderBy(it => it.RecTime));
                    break;

                #endregion LastThreeMonth

                case CompareResultFilterEnum.HalfYear:
                    #region HalfYear

                    _dest = new DiffList<EventWPFModel>();
                    // Same again with 180 days, so the query starts at T minus 181 days.
                    _rangeCompareFromDate = nowWithoutTime - new TimeSpan(180, 0, 0, 0);
                    foreach (FileInfoModel fileInfo in devicesManager.FileInfoItems)
                    {
                        var compareList = fileInfo.GetEventsByDateRange(_rangeCompareFromDate.AddDays(-1),
                            nowWithoutTime.AddDays(1));

                        if (compareList.Any(it => it.FacilityId == _selectedFacility.Id))
                            _dest.AddRange(compareList);
                    }
                    _dest = new DiffList<EventWPFModel>(_dest.Where(it => it.FacilityId == _selectedFacility.Id).OrderBy(it => it.RecTime));
                    break;

                #endregion HalfYear

                case CompareResultFilterEnum.Period:
                    #region Period
                    // The start date is announced first because the presets change
                    // _rangeCompareFromDate without notification.
                    RaisePropertyChanged(() => RangeCompareFromDate);
                    IsRangeCompare = true;
                    // An end date that was never set is still DateTime.MinValue. In that case the
                    // range defaults to the last seven days: from today's midnight minus 7 days to
                    // today's midnight. The values are written to the fields, so the setters'
                    // checks are skipped.
                    if (_rangeCompareByDate == DateTime.MinValue)
                    {
                        _rangeCompareByDate = nowWithoutTime;
                        _rangeCompareFromDate = _rangeCompareByDate - new TimeSpan(7, 0, 0, 0);
                        RaisePropertyChanged(() => RangeCompareByDate);
                        RaisePropertyChanged(() => RangeCompareFromDate);
                    }
                    _dest = new DiffList<EventWPFModel>();
                    foreach (FileInfoModel fileInfo in devicesManager.FileInfoItems)
                    {
                        // The query reads the public dates and widens them by a day in each
                        // direction.
                        var compareList = fileInfo.GetEventsByDateRange(RangeCompareFromDate.AddDays(-1),
                            RangeCompareByDate.AddDays(1));
                        if (compareList.Any(it => it.FacilityId == _selectedFacility.Id))
                            _dest.AddRange(compareList);
                    }
                    _dest = new DiffList<EventWPFModel>(_dest.Where(it => it.FacilityId == _selectedFacility.Id).OrderBy(it => it.RecTime));
                    break;
                    #endregion Period
            }
        }

        /// <summary>
        /// Выполнить сравнение.
        /// </summary>
        private void compare()
        {
            // Replaces the table with the selected facility's diff; _dest must already hold that
            // facility's events from compareRangeChanged.
            Destination = getCompareReport();
            RaisePropertyChanged(() => Destination);
        }

        private DiffList<EventWPFModel> getCompareReport()
        {
            try
            {
                // With no recorded events there is nothing to compare. The visible Destination is
                // cleared and announced, even when this is called per facility from
                // getFullReportEvents, and an empty list is returned.
                if (!_dest.Any())
                {
                    Destination = new DiffList<EventWPFModel>();
                    RaisePropertyChanged(() => Destination);
                    return new DiffList<EventWPFModel>();
                }
                // For Period the expected events run to a day after the last recorded one; for
                // other ranges they run to now. precompareCalculation starts them 10 minutes
                // before the first recorded event.
                if (_selectedCompareRange == CompareResultFilterEnum.Period)
                {
                    precompareCalculation(_dest.Last().RecTime.AddDays(1));
                }
                else
                {
                    precompareCalculation(DateTime.Now);
                }
                // A DeleteDestination row keeps that status only when its MarkId is in this set
                // from the bypass helper; otherwise it becomes Lack.
                var bypassIds = _bypassHelper.GetDistinctMarkIdUsingInFacility(_selectedFacility);
                // Every event in both lists is reset to Delete before diffing, so no status left
                // from an earlier run is carried in.
                foreach (var eventWPFModel in _dest)
                {
                    eventWPFModel.DiffStatus = DiffResultSpanStatus.Delete;
                }
                foreach (EventWPFModel eventWPFModel in _source)
                {
                    eventWPFModel.DiffStatus = DiffResultSpanStatus.Delete;
                }

                // EventsRangeAdapter and DiffCalculator pair the two lists. The report is one list
                // of events, each carrying its DiffStatus.
                var eventsAdapter = new EventsRangeAdapter(_source, _dest);
                var diffCalculator = new DiffCalculator(eventsAdapter, _source, _dest);
                _compareResult = diffCalculator.GetDiffReport();

                Source = new DiffList<EventWPFModel>();
                Destination = new DiffList<EventWPFModel>();

                // Only DeleteSource, NoChange and DeleteDestination rows are kept; a row with any
                // other status is dropped here.
                foreach (var drs in _compareResult)
                {
                    switch (drs.DiffStatus)
                    {
                        case DiffResultSpanStatus.DeleteSource:
                            Destination.Add(drs);
                            break;

                        case DiffResultSpanStatus.NoChange:
                            Destination.Add(drs);
                            break;

                        case DiffResultSpanStatus.DeleteDestination:
                            if (bypassIds.Any(it => it == drs.MarkId))
                            {
                                drs.DiffStatus = DiffResultSpanStatus.DeleteDestination;
                                Destination.Add(drs);
                            }
                            else
                            {
                                drs.DiffStatus = DiffResultSpanStatus.Lack;
                                Destination.Add(drs);
                            }
                            break;
                    }
                }
                // Order matters: the error filter runs on the unsorted rows, then every row gets
                // the facility name, and then the list is sorted by RecTime.
                filterEvent();
                Destination.ForEach(it => it.FacilityName = _selectedFacility.Name);
                var tmpDestination = new DiffList<EventWPFModel>(Destination.OrderBy(it => it.RecTime));
                if (_selectedCompareRange != CompareResultFilterEnum.Newest)
                {
                    // For every range except Newest, _dest is sorted, so its first and last events
                    // bound the recorded span. Rows are cut to that span padded by 10 minutes
                    // before and 25 minutes after, and to no earlier than the range start. With
                    // recorded events from 08:00 to 17:00, the kept rows run from 07:50 up to, but
                    // not including, 17:25.
                    var firstDestItemTime = _dest.First().RecTime - new TimeSpan(0, 0, 10, 0);
                    var lastDestItemTime = _dest.Last().RecTime + new TimeSpan(0, 0, 25, 0);
                    tmpDestination = new DiffList<EventWPFModel>(tmpDestination.Where(it => it.RecTime >= _rangeCompareFromDate &&
                        it.RecTime < lastDestItemTime && it.RecTime >= firstDestItemTime));
                }
                // afterCompareCalculation merges nearby mismatches into matches before the list is
                // returned.
                return afterCompareCalculation(tmpDestination);
            }
            catch (Exception e)
            {
                // Any failure shows one message and yields an empty list; Destination may already
                // have been replaced by then.
                MessageBox.Show("Произошла ошибка при анализе данных");
            }
            return new DiffList<EventWPFModel>();
        }

        /// <summary>
        /// Необходимы для правильного отображения цветов в таблице.
        /// </summary>
        private DiffList<EventWPFModel> afterCompareCalculation(DiffList<EventWPFModel> events)
        {
            // Three passes over the time-sorted rows. The first pass pairs a DeleteSource or
            // DeleteDestination row with a partner among the next nine rows within 20 minutes; the
            // partner becomes OK or NoChange and the first row is removed. The second pass turns
            // an InsertSource row into DeleteDestination when a neighbour has the same mark within
            // 5 minutes. The third pass gives an InsertSource row the schedule times of the
            // nearest same-mark DeleteSource row under an hour away, and removes that row.
            List<EventWPFModel> changedEvents = new List<EventWPFModel>();
            int i = 0;

            for (; i < events.Count - 1; i++)
            {
                if (changedEvents.Contains(events[i])) continue;

                var item = events[i];
                #region Delete перед Insert

                if (item.DiffStatus == DiffResultSpanStatus.DeleteDestination
                    || item.DiffStatus == DiffResultSpanStatus.DeleteSource)
                {
                    // The search looks at most nine rows ahead (j < i + 10) and stops at the first
                    // partner found; the last row never starts a search.
                    int j = i + 1;

                    for (; j < events.Count && j < i + 10; j++)
                    {
                        var laterItem = events[j];

                        // Когда удаленное событие в графике является добавленным событием в БД
                        if (item.DiffStatus == DiffResultSpanStatus.DeleteSource)
                        {
                            // Because && binds tighter than ||, the partner is either a same-mark
                            // DeleteDestination row or any OK row regardless of mark. In both
                            // cases it must lie within 20 minutes.
                            if ((item.MarkId == laterItem.MarkId && laterItem.DiffStatus == DiffResultSpanStatus.DeleteDestination
                                || laterItem.DiffStatus == DiffResultSpanStatus.OK)
                                && Math.Abs(item.RecTime.Ticks - laterItem.RecTime.Ticks) <= new TimeSpan(0, 0, 20, 0).Ticks)
                            {
                                // The partner becomes OK and takes the schedule start, schedule
                                // end and RecTime of the DeleteSource row, which is then queued
                                // for removal.
                                laterItem.DiffStatus = DiffResultSpanStatus.OK;
                                laterItem.ScheduleActualStartTime = item.ScheduleActualStartTime;
                                laterItem.ScheduleActualEndTime = item.ScheduleActualEndTime;
                                laterItem.RecTime = item.RecTime;
                                changedEvents.Add(item);
                                // A visit one minute or less from the window start turns the pair
                                // into NoChange.
                                if (Math.Abs((laterItem.ScheduleActualStartTime.Value - item.RecTime).TotalMinutes) <= 1)
                                {
                                    laterItem.DiffStatus = DiffResultSpanStatus.NoChange;
                                }
                                break;
                            }
                        }
                        // Когда удаленное событие в БД является добавленным событием в графике
                        if (item.DiffStatus == DiffResultSpanStatus.DeleteDestination)
                        {
                            // Here the partner must be a same-mark DeleteSource row within 20
                            // minutes. It becomes OK and takes the recorded time, but keeps its
                            // own schedule times. Example: a DeleteDestination row at 10:05 and a
                            // DeleteSource partner at 10:15, scheduled to start at 10:15, are 10
                            // minutes apart. The partner becomes OK at 10:05, and because its
                            // start is 10 minutes off, it stays OK.
                            if ((item.MarkId == laterItem.MarkId && laterItem.DiffStatus == DiffResultSpanStatus.DeleteSource
                                && Math.Abs(item.RecTime.Ticks - laterItem.RecTime.Ticks) <= new TimeSpan(0, 0, 20, 0).Ticks))
                            {
                                laterItem.DiffStatus = DiffResultSpanStatus.OK;
                                laterItem.RecTime = new DateTime(item.RecTime.Ticks);
                                changedEvents.Add(item);
                                if (Math.Abs((laterItem.ScheduleActualStartTime.Value - item.RecTime).TotalMinutes) <= 1)
                                {
                                    laterItem.DiffStatus = DiffResultSpanStatus.NoChange;
                                }
                                break;
                            }
                        }
                    }
                }

                #endregion Delete перед Insert
            }

            // Removal waits until after the loop so the indexes used while scanning stay valid.
            foreach (var eventWPFModel in changedEvents)
            {
                events.Remove(eventWPFModel);
            }

            #region Корректировка исходного события

            // Only interior rows are checked, since each needs both neighbours; the first and last
            // rows are never changed by this pass.
            i = 1;
            for (; i < events.Count - 1; i++)
            {
                var currentItem = events[i];
                var previousItem = events[i - 1];
                var nextItem = events[i + 1];

                // An InsertSource row becomes DeleteDestination in two cases: the previous row has
                // the same mark within 5 minutes, whatever its status, or the next row is a
                // same-mark NoChange row within 5 minutes.
                if (currentItem.DiffStatus == DiffResultSpanStatus.InsertSource &&
                    previousItem.MarkId == currentItem.MarkId &&
                    Math.Abs(currentItem.RecTime.Ticks - previousItem.RecTime.Ticks) <= new TimeSpan(0, 0, 5, 0).Ticks)
                {
                    currentItem.DiffStatus = DiffResultSpanStatus.DeleteDestination;
                }
                if (currentItem.DiffStatus == DiffResultSpanStatus.InsertSource &&
                    nextItem.MarkId == currentItem.MarkId && nextItem.DiffStatus == DiffResultSpanStatus.NoChange &&
                    Math.Abs(currentItem.RecTime.Ticks - nextItem.RecTime.Ticks) <= new TimeSpan(0, 0, 5, 0).Ticks)
                {
                    currentItem.DiffStatus = DiffResultSpanStatus.DeleteDestination;
                }
            }
            #endregion Корректировка исходного события

            changedEvents.Clear();
            // The third pass searches within one hour of each InsertSource row.
            var neighborhood = new TimeSpan(0, 1, 0, 0);

            i = 0;
            for (; i < events.Count; i++)
            {
                if (events[i].DiffStatus == DiffResultSpanStatus.InsertSource)
                {
                    var nearestIndex = getNearestDeleateSourcePoint(events, i, neighborhood);
                    if (nearestIndex == -1)
                        continue;
                    // The found DeleteSource row is queued for removal even when it is more than
                    // 40 minutes away; in that case the InsertSource row keeps its status.
                    changedEvents.Add(events[nearestIndex]);
                    if ((Math.Abs(events[i].RecTime.Ticks - events[nearestIndex].RecTime.Ticks) > new TimeSpan(0, 0, 40, 0).Ticks))
                        continue;
                    // Within 40 minutes the InsertSource row becomes OK and takes the schedule
                    // times of the DeleteSource row. Example: an InsertSource row at 12:00 with
                    // same-mark DeleteSource rows at 11:40 and 12:10 picks the 12:10 row, 10
                    // minutes away, so the two are merged.
                    events[i].DiffStatus = DiffResultSpanStatus.OK;
                    events[i].ScheduleActualStartTime = events[nearestIndex].ScheduleActualStartTime;
                    events[i].ScheduleActualEndTime = events[nearestIndex].ScheduleActualEndTime;
                }
            }
            foreach (var eventWPFModel in changedEvents)
            {
                events.Remove(eventWPFModel);
            }
            return events;
        }

        private int getNearestDeleateSourcePoint(List<EventWPFModel> events, int centralPointIndex, TimeSpan neighborhood)
        {
            // Scans backward and then forward from the centre row, treating the rows as sorted by
            // RecTime. In each direction it stops at the first row that is not a match and is an
            // hour or more away. A match is a DeleteSource row with the same MarkId less than the
            // neighbourhood away. The closest match wins, and -1 means none was found.
            TimeSpan? rangeResult = null;
            var result = -1;
            var centralItem = events[centralPointIndex];
            for (int i = centralPointIndex; i >= 0; i--)
            {
                if (events[i].DiffStatus == DiffResultSpanStatus.DeleteSource &&
                    (centralItem.RecTime - events[i].RecTime < neighborhood) &&
                    (centralItem.MarkId == events[i].MarkId))
                {
                    if (!rangeResult.HasValue)
                    {
                        rangeResult = centralItem.RecTime - events[i].RecTime;
                        result = i;
                    }
                    else
                    {
                        var currentRange = centralItem.RecTime - events[i].RecTime;
                        // A later candidate replaces the current best only when strictly closer,
                        // so on a tie the row found first stays.
                        if (currentRange < rangeResult)
                        {
                            rangeResult = centralItem.RecTime - events[i].RecTime;
                            result = i;
                        }
                    }
                }
                else if (centralItem.RecTime - events[i].RecTime >= neighborhood)
                    break;
            }
            // The forward scan is measured against the best backward distance, so a forward row
            // wins only if it is strictly closer.
            for (int i = centralPointIndex; i < events.Count; i++)
            {
                if (events[i].DiffStatus == DiffResultSpanStatus.DeleteSource &&
                    (events[i].RecTime - centralItem.RecTime < neighborhood) &&
                                (centralItem.MarkId == events[i].MarkId))
                {
                    if (!rangeResult.HasValue)
                    {
                        rangeResult = events[i].RecTime - centralItem.RecTime;
                        result = i;
                    }
                    else
                    {
                        var currentRange = events[i].RecTime - centralItem.RecTime;
                        if (currentRange < rangeResult)
                        {
                            rangeResult = events[i].RecTime - centralItem.RecTime;
                            result = i;
                        }
                    }
                }
                else if (events[i].RecTime - centralItem.RecTime >= neighborhood)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Прочитать данные из хранилища.
        /// </summary>
        private void initializeData()
        {
            try
            {
                // All three repositories are rebuilt on every open, so they use the entities of
                // the file just opened.
                _facilityRepository = new FacilityRepository(DBManager.VoyageEntities);
                _eventModelRepository = new EventModelRepository(DBManager.VoyageEntities);
                _stationInfoRepository = new StationInfoRepository(DBManager.VoyageEntities);
                _stationInfoItems = new ObservableCollection<StationInfoModel>(_stationInfoRepository.GetAll().Select(ModelMapper.StationInfoToModel));
                // All facilities are loaded once into a list. Station filtering later runs on this
                // in-memory list, except in the SelectedStationInfoModel setter, which queries the
                // repository.
                _allFacilities = _facilityRepository.GetAll().Select(ModelMapper.FacilityToModel).ToList();
                if (_stationInfoItems.Any())
                {
                    // The first station and its facilities are written to the fields, bypassing
                    // the setters, so no comparison runs while the database loads.
                    _selectedStationInfoModel = _stationInfoItems.First();
                    if (_selectedStationInfoModel != null)
                        _facilityItems = new ObservableCollection<FacilityModel>(_allFacilities
                            .Where(it => it.StationInfoId == _selectedStationInfoModel.Id));
                    RaisePropertyChanged(() => SelectedStationInfoModel);
                    RaisePropertyChanged(() => StationInfoItems);
                }
                // Device files are tied to facilities from all stations, not only the selected
                // one.
                calculateFileInfoProbabilityFacility( _allFacilities);
            }
            catch(Exception ex)
            {
                MessageBox.Show(string.Format("Произошла ошибка. Текст ошибки {0}", ex.Message));
            }
            // Runs even after a caught failure. The first facility is set through the field, so it
            // starts no comparison either.
            if (FacilityItems != null && FacilityItems.Any())
            {
                _selectedFacility = FacilityItems.First();
                RaisePropertyChanged(() => SelectedFacility);
                RaisePropertyChanged(() => FacilityItems);
            }
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Each tick loads database data once a database is open and that data has not been
            // read yet.
            if (!RouteRecorderDevicesManager.Instance.IsDBDataRead && DBManager.IsConnected)
            {
                RouteRecorderDevicesManager.Instance.ReadData();
            }
            // A device is looked for only while the info manager reports no connection, and each
            // attempt's result is written to IsDeviceConnected.
            if (!RouteRecorderInfoManager.Instance.IsConnected && DBManager.IsConnected)
            {
                IsDeviceConnected = RouteRecorderInfoManager.Instance.ConnectToRouteRecorder();
                if (IsDeviceConnected)
                {
                    try
                    {
                        IsBusy = true;
                        // The device files are read from the drive's root directory path, such as
                        // E:\, passed as the driveletter argument.
                        RouteRecorderDevicesManager.Instance.ReadDeviceData(RouteRecorderInfoManager.Instance.RouteRecorderDriveInfo.RootDirectory.FullName);
                        // The facility list is built here if loading the database left it null.
                        if (_selectedStationInfoModel != null && _facilityItems == null)
                            _facilityItems = new ObservableCollection<FacilityModel>(_allFacilities
                                                .Where(it => it.StationInfoId == _selectedStationInfoModel.Id));
                        calculateFileInfoProbabilityFacility( _allFacilities);
                        CheckNewEventRecordsTime();
                        // Assigning the range to itself runs the setter, which rebuilds _dest and
                        // the active report once database data has been read.
                        SelectedCompareRange = _selectedCompareRange;
                        IsBusy = false;
                        MessageBox.Show("Данные с транспортного модуля успешно считаны");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Произошла ошибка. Текст ошибки {0}", ex.Message));
                        IsBusy = false;
                    }
                }
            }
        }

        private void CheckNewEventRecordsTime()
        {
            foreach (var fileInfoModel in RouteRecorderDevicesManager.Instance.FileInfoItems)
            {
                for (var i = 1; i < fileInfoModel.NewEventModels.Count; i++)
                {
                    if (fileInfoModel.NewEventModels[i].RecTime < fileInfoModel.NewEventModels[i - 1].RecTime)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Установить минимальные и максимальные даты в фильтр.
        /// </summary>
        private void precompareCalculation(DateTime rightBorderDateTime)
        {
            // Generates the selected facility's expected bypass events from 10 minutes before the
            // first recorded event up to rightBorderDateTime, and marks every recorded event
            // NoChange. _dest must not be empty; getCompareReport checks this before calling. The
            // 10-minute margin matches the start of the trim window in getCompareReport.
            _source = _bypassHelper.CreateEvents(_dest.First().RecTime.AddMinutes(-10),
                                                    rightBorderDateTime, _selectedFacility);
            _dest.ForEach(it => it.DiffStatus = DiffResultSpanStatus.NoChange);
        }

        /// <summary>
        /// Отладочная
        /// </summary>
        private void writeCompareDataToFile(IEnumerable<EventWPFModel> source, IEnumerable<EventWPFModel> dest)
        {
            using (StreamWriter sw = File.CreateText("text.txt"))
            {
                foreach (var item in source)
                {
                    sw.WriteLine(string.Format("{0} - {1}", item.MarkDescription, item.RecTime));
                }
                sw.WriteLine("************************************");
                foreach (var item in dest)
                {
                    sw.WriteLine(string.Format("{0} - {1}", item.MarkDescription, item.RecTime));
                }
            }
        }

        #endregion PrivateMethods
    }
}
