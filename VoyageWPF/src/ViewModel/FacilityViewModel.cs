/*
 * Backs the stations-and-facilities screen. It loads all stations, keeps the selected station's
 * facilities in a second list, and opens modal dialogs to create or edit either kind or to move a
 * facility to another station. Selecting a station drives the flow: the SelectedStationInfo setter
 * calls StationInfoChanged, which refills FacilityItems from the facility repository and selects
 * the first entry. Every SelectedFacility assignment publishes FacilityChangedEvent.
 * InitializeData must run before any command or station selection, because it creates the
 * repositories those paths use. Each dialog that closes normally ends in saveChangesExecute, which
 * saves both lists in full.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Model.Repository.Implementation;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using Model.Repository.Interfaces;
using VoyageWPF.ViewModel.EditViewModel;
namespace VoyageWPF.ViewModel
{
    class FacilityViewModel : Model.MVVMCore.ViewModelBase
    {
        /// <summary>
        /// The three repositories stay null until InitializeData runs, and all three are built on
        /// the same DB.DBManager.VoyageEntities object.
        /// </summary>
        public IFacilityRepository _facilityRepository;
        public IStationInfoRepository _StationInfoRepository;
        public IRepeateRuleRepository _repeateRuleRepository;
        public FacilityViewModel(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Each command pairs an execute method with a can-execute predicate. Most predicates
            // require DB.DBManager.IsConnected and, where relevant, a current selection.
            // SaveChangesCommand has no predicate.
            CreateNewCommand = new Model.MVVMCore.RelayCommand(createNewExecute, canCreateNewExecute);
            SaveChangesCommand = new Model.MVVMCore.RelayCommand(saveChangesExecute);
            EditFacilityCommand = new Model.MVVMCore.RelayCommand(editFacilityExecute, canEditExecute);
            CreateNewStationInfoCommand = new Model.MVVMCore.RelayCommand(createNewStationInfoCommandExecute, canCreateNewStationInfoCommandExecute);
            EditStationInfoCommand = new Model.MVVMCore.RelayCommand(editStationInfoCommandExecute, canEditStationInfoCommandExecute);
            ChangeFacilityStationInfoCommand = new Model.MVVMCore.RelayCommand(changeFacilityStationInfoCommandExecute, canChangeFacilityStationInfoCommandExecute);
            //Note : Do not call InitializeData inside Constructor, When we use Microsoft.Practices.Unity, and we want open a view that its DataContext is a view model, that need to resolve a Repository (in this case IFacilityRepository), it's constructor (view model) get called before Repository resolving; Therefore Repository is null :(((
        }
        private StationInfoModel _selectedStationInfo;
        public StationInfoModel SelectedStationInfo
        {
            get { return _selectedStationInfo; }
            set
            {
                // A null value is stored but skips the reload, so FacilityItems keeps the previous
                // station's facilities.
                _selectedStationInfo = value;
                if (value != null)
                {
                    StationInfoChanged();
                }
                RaisePropertyChanged(() => SelectedStationInfo);
            }
        }
        private ObservableCollection<StationInfoModel> _stationInfoItems;
        public ObservableCollection<StationInfoModel> StationInfoItems
        {
            get { return _stationInfoItems; }
            set
            {
                _stationInfoItems = value;
                RaisePropertyChanged(() => StationInfoItems);
            }
        }
        private FacilityModel _selectedFacility;
        public FacilityModel SelectedFacility
        {
            get { return _selectedFacility; }
            set
            {
                // The event goes out before the field changes and on every assignment, even with
                // the same value. Subscribers therefore see null and then the facility when the
                // edit commands reset the selection.
                EventAggregator.GetEvent<VoyageWPF.Events.FacilityChangedEvent>().Publish(value);
                _selectedFacility = value;
                RaisePropertyChanged(() => SelectedFacility);
            }
        }
        private ObservableCollection<FacilityModel> _facilityItems;
        public ObservableCollection<FacilityModel> FacilityItems
        {
            get { return _facilityItems; }
            set
            {
                _facilityItems = value;
                RaisePropertyChanged(() => FacilityItems);
            }
        }
        
        #region [ Commands ]
        #region CreateNewCommand
        public System.Windows.Input.ICommand CreateNewCommand { get; set; }
        private void createNewExecute(object obj)
        {
            // A new, empty FacilityModel seeds the dialog. ShowDialog blocks until the dialog
            // closes, and the entered values are used only when IsNormalClosed is true.
            var createFacilityView = new View.EditView.CreateFacilityView();
            var createFacilityViewModel = new CreateFacilityViewModel(new FacilityModel());
            createFacilityView.DataContext = createFacilityViewModel;
            createFacilityView.ShowDialog();
            if (createFacilityViewModel.IsNormalClosed)
            {
                // The new facility is tied to the station that is selected when the command runs.
                // canCreateNewExecute guarantees that selection is non-null.
                FacilityItems.Add(new FacilityModel()
                {
                    Name = createFacilityViewModel.Name,
                    Description = createFacilityViewModel.Description,
                    StationInfoId = _selectedStationInfo.Id
                });
                // Selecting the new facility publishes FacilityChangedEvent before anything is
                // saved. The save that follows then stores every station and facility, including
                // the new one.
                SelectedFacility = FacilityItems.Last();
                saveChangesExecute(null);
                RaisePropertyChanged(() => SelectedFacility);
                RaisePropertyChanged(() => FacilityItems);
            }
         
        }
        private bool canCreateNewExecute(object obj)
        {
            return DB.DBManager.IsConnected && _selectedStationInfo != null;
        }
        #endregion

        #region EditFacilityCommand
        public System.Windows.Input.ICommand EditFacilityCommand { get; set; }
        private void editFacilityExecute(object obj)
        {
            var createFacilityView = new View.EditView.CreateFacilityView();
            // The dialog is given the selected model itself. Name and Description are copied back
            // from the dialog only on a normal close.
            var createFacilityViewModel = new CreateFacilityViewModel(_selectedFacility);
            createFacilityView.DataContext = createFacilityViewModel;
            createFacilityView.ShowDialog();
            if (createFacilityViewModel.IsNormalClosed)
            {
                _selectedFacility.Name = createFacilityViewModel.Name;
                _selectedFacility.Description = createFacilityViewModel.Description;
                saveChangesExecute(null);
                var tempFacility = _selectedFacility;
                // Setting null and then the same facility publishes FacilityChangedEvent twice, so
                // listeners refresh with the edited values. This does not reload FacilityItems.
                SelectedFacility = null;
                SelectedFacility = tempFacility;
                RaisePropertyChanged(() => SelectedFacility);
                RaisePropertyChanged(() => FacilityItems);
            }
        }
        private bool canEditExecute(object obj)
        {
            return DB.DBManager.IsConnected && _selectedFacility != null;
        }
        #endregion
        #region ChangeFacilityStationInfoCommand
        public System.Windows.Input.ICommand ChangeFacilityStationInfoCommand { get; set; }
        private void changeFacilityStationInfoCommandExecute(object obj)
        {
            var changeFacilityStationInfoView = new View.EditView.ChangeFacilityStationInfoView();
            // The dialog receives the facility and the full station list so the user can choose
            // the target station.
            var changeFacilityStationInfoViewModel = new ChangeFacilityStationInfoViewModel(_selectedFacility,_stationInfoItems);
            changeFacilityStationInfoView.DataContext = changeFacilityStationInfoViewModel;
            changeFacilityStationInfoView.ShowDialog();
            if (changeFacilityStationInfoViewModel.IsNormalClosed)
            {
                // Only StationInfoId changes. The save then stores it, and StationInfoChanged
                // reloads the current station's facilities from the repository. If the target
                // differs from the selected station, the moved facility leaves the list and the
                // first remaining facility becomes selected.
                _selectedFacility.StationInfoId = changeFacilityStationInfoViewModel.SelectedStationInfoModel.Id;
                saveChangesExecute(null);
                StationInfoChanged();
            } 
       

        }
        private bool canChangeFacilityStationInfoCommandExecute(object obj)
        {
            // This predicate needs both selections but, unlike the other predicates, does not
            // check IsConnected.
            return _selectedFacility != null && _selectedStationInfo != null;
        }
        #endregion
        #region CreateNewStationInfoCommand
        public System.Windows.Input.ICommand CreateNewStationInfoCommand { get; set; }
        private void createNewStationInfoCommandExecute(object obj)
        {
            var createStationInfo = new View.EditView.CreateStationInfoView();
            var createStationViewModel = new CreateStationInfoViewModel(new StationInfoModel());
            createStationInfo.DataContext = createStationViewModel;
            createStationInfo.ShowDialog();
            if (createStationViewModel.IsNormalClosed)
            {
                // The new station carries only its name. Adding it to StationInfoItems is what
                // lets saveChangesExecute store it.
                StationInfoItems.Add(new StationInfoModel()
                {
                    Name=createStationViewModel.Name                  
                });
                // Saving comes before selection, so the facility reload triggered by
                // SelectedStationInfo queries storage after the new station has been stored.
                saveChangesExecute(null);
                SelectedStationInfo = StationInfoItems.Last();
                RaisePropertyChanged(() => SelectedStationInfo);
                RaisePropertyChanged(() => StationInfoItems);
            }
         
        }
        private bool canCreateNewStationInfoCommandExecute(object obj)
        {
            return DB.DBManager.IsConnected;
        }
        #endregion
        #region EditStationInfoCommand
        public System.Windows.Input.ICommand EditStationInfoCommand { get; set; }
        private void editStationInfoCommandExecute(object obj)
        {
            var createStationInfoView = new View.EditView.CreateStationInfoView();
            var createStationInfoViewModel = new CreateStationInfoViewModel(_selectedStationInfo);
            createStationInfoView.DataContext = createStationInfoViewModel;
            createStationInfoView.ShowDialog();
            if (createStationInfoViewModel.IsNormalClosed)
            {
                _selectedStationInfo.Name = createStationInfoViewModel.Name;
                saveChangesExecute(null);
                var tempStationInfo = _selectedStationInfo;
                // Assigning null leaves facilities unchanged. Reassigning the station runs
                // StationInfoChanged again, which reloads its facilities and resets
                // SelectedFacility to the first one.
                SelectedStationInfo = null;
                SelectedStationInfo = tempStationInfo;
                RaisePropertyChanged(() => SelectedStationInfo);
                RaisePropertyChanged(() => StationInfoItems);
            }
        }
        private bool canEditStationInfoCommandExecute(object obj)
        {
            return DB.DBManager.IsConnected && _selectedStationInfo != null;
        }
        #endregion
        #region Command for the button "SaveChanges"
        public System.Windows.Input.ICommand SaveChangesCommand { get; set; }
        private void saveChangesExecute(object obj)
        {
            // Every loaded station and facility is mapped to an entity and saved, not only the
            // edited ones. Stations go first, so a station is stored before the facilities that
            // refer to it. Both lists must be non-null, which InitializeData ensures.
            foreach (StationInfoModel stationInfo in StationInfoItems)
            {
                _StationInfoRepository.Save(ModelMapper.StationInfoModelToEntity(stationInfo));
            }
            foreach (FacilityModel facility in FacilityItems)
            {
                _facilityRepository.Save(ModelMapper.FacilityModelToEntity(facility));
            }
     
        }
        #endregion
        #endregion
        public void InitializeData()
        {



            // Creating the repositories here rather than in the constructor keeps their
            // construction after DB.DBManager.VoyageEntities is available.
            _facilityRepository = new FacilityRepository(DB.DBManager.VoyageEntities);
            _StationInfoRepository = new StationInfoRepository(DB.DBManager.VoyageEntities);
            _repeateRuleRepository = new RepeateRuleRepository(DB.DBManager.VoyageEntities);


            // Stations are sorted by name before display. For example, stations named Beta and
            // Alpha appear as Alpha, Beta, and Alpha is the one selected below.
            StationInfoItems = new ObservableCollection<StationInfoModel>(_StationInfoRepository.GetAll().Select(ModelMapper.StationInfoToModel).
                OrderBy(it => it.Name));
            // FacilityItems is given an empty list first, so it is never null even when no station
            // exists.
            FacilityItems = new ObservableCollection<FacilityModel>();
            if (StationInfoItems.Any())
            {
                // Selecting here loads that station's facilities; with no stations FacilityItems
                // stays empty.
                SelectedStationInfo = StationInfoItems.First();
            }
        }
        private void StationInfoChanged()
        {
            // This guard lets changeFacilityStationInfoCommandExecute call the method directly
            // without a null check. The setter already filters out null.
            if (_selectedStationInfo == null) return;
            // The list is replaced rather than cleared, so the FacilityItems setter raises
            // PropertyChanged and bound views rebind to the new collection.
            FacilityItems = new ObservableCollection<FacilityModel>(_facilityRepository.GetAllByStationInfoId(_selectedStationInfo.Id).Select(ModelMapper.FacilityToModel));
            // An empty list clears SelectedFacility.
            SelectedFacility = FacilityItems.FirstOrDefault();
        }


        private void initializeNewFacility(FacilityModel facility)
        {
        }
    }
}
