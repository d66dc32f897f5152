/*
 * Holds the shift list of the facility last announced by FacilityChangedEvent and reloads it on
 * each such event. Each reload creates new repositories over DBManager.VoyageEntities. DeleteShift
 * and saving use those repositories, so they depend on a facility having been loaded first. Every
 * change of selection in this class goes through the SelectedShift setter: adding, deleting and
 * reloading. That setter is where ShiftChangedEvent is published, so ShiftViewModel follows all of
 * them. Deleting is a round trip: the command only announces the shift, and the actual removal
 * waits for DeleteShift to be called.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GongSolutions.Wpf.DragDrop;
using Microsoft.Practices.Prism.Events;
using Model.Repository.Implementation;
using Model.Repository.Interfaces;
using VoyageWPF.DB;
using VoyageWPF.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel
{
    /// <summary>
    /// Lists the shifts (route charts) of the facility chosen elsewhere. Selecting one publishes
    /// ShiftChangedEvent for ShiftViewModel; a shift is dragged from here onto a schedule day.
    /// </summary>
    class ShiftListViewModel : ViewModelBase, IDragSource
    {
        /// <summary>
        /// Both are null until InitializeShifts runs with a facility, and each reload replaces
        /// them.
        /// </summary>
        private IShiftRepository _shiftRepository;
        private IScheduleInShiftRepository _scheduleInShiftRepository;

        /// <summary>
        /// While this is null, adding and saving are disabled and InitializeShifts returns at once.
        /// </summary>
        private FacilityModel _selectedFacility;
        private ObservableCollection<ShiftModel> _shiftList;
        private ShiftModel _selectedShift;

        public ShiftListViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            AddShiftCommand = new RelayCommand(addShiftExecute, canAddShiftExecute);
            DeleteShiftCommand = new RelayCommand(deleteShiftExecute, canDeleteShiftExecute);
            SaveChanges = new RelayCommand(saveChangesExecute, canSaveChangesExecute);

            EventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread, false);
        }

        public ObservableCollection<ShiftModel> ShiftList
        {
            get { return _shiftList; }
            set
            {
                _shiftList = value;
                RaisePropertyChanged(() => ShiftList);
            }
        }

        public ShiftModel SelectedShift
        {
            get { return _selectedShift; }
            set
            {
                // The event goes out only when the reference changes, and before the field is
                // updated. Subscribers therefore receive the new shift while SelectedShift still
                // returns the old one.
                if (value != _selectedShift) EventAggregator.GetEvent<ShiftChangedEvent>().Publish(value);
                _selectedShift = value;
                RaisePropertyChanged(() => SelectedShift);
            }
        }

        #region AddShiftCommand

        public ICommand AddShiftCommand { get; set; }

        /// <summary>
        /// A new shift gets a default name and an eight-hour duration; both are edited in the list
        /// and on the shift's timeline.
        /// </summary>
        private void addShiftExecute(object obj)
        {
            // The new shift lives only in the list until SaveChanges passes it to the repository.
            ShiftList.Add(new ShiftModel
            {
                Name = "Новый график маршрутов",
                Duration = new TimeSpan(8, 0, 0),
                FacilityModel = _selectedFacility
            });
            // Selecting it publishes ShiftChangedEvent, so the timeline switches to the new, still
            // unsaved shift.
            SelectedShift = ShiftList.Last();
        }

        private bool canAddShiftExecute(object obj)
        {
            // ShiftList is null until the first InitializeShifts, and Add is called on it.
            return DBManager.IsConnected && _selectedFacility != null && ShiftList != null;
        }

        #endregion

        #region DeleteShiftCommand

        public ICommand DeleteShiftCommand { get; set; }

        /// <summary>
        /// MainViewModel checks that no schedule day uses the shift and then calls DeleteShift.
        /// </summary>
        private void deleteShiftExecute(object obj)
        {
            EventAggregator.GetEvent<DeleteShiftFromListEvent>().Publish(SelectedShift);
        }

        private bool canDeleteShiftExecute(object obj)
        {
            return SelectedShift != null;
        }

        #endregion

        /// <summary>
        /// The shift's schedule links go with it; the deletion is written by the caller's
        /// DBManager.SaveChanges.
        /// </summary>
        public void DeleteShift(ShiftModel shiftModel)
        {
            _scheduleInShiftRepository.DeleteAllByShiftId(shiftModel.Id);
            _shiftRepository.Delete(shiftModel.ShiftModelToEntity());

            // After removal the first remaining shift is selected, or null when the list is now
            // empty. This publishes ShiftChangedEvent so the timeline follows.
            ShiftList.Remove(shiftModel);
            SelectedShift = ShiftList.FirstOrDefault();
        }

        #region SaveChanges

        public ICommand SaveChanges { get; set; }

        private void saveChangesExecute(object obj)
        {
            // Every shift in the list is handed to the repository, whether it was edited or not.
            foreach (ShiftModel shiftModel in ShiftList)
            {
                _shiftRepository.Save(shiftModel.ShiftModelToEntity());
            }
        }

        private bool canSaveChangesExecute(object obj)
        {
            // Enabled only once a facility's list is loaded and holds at least one shift.
            return _selectedFacility != null && ShiftList != null && ShiftList.Any();
        }

        #endregion

        public void InitializeShifts()
        {
            if (_selectedFacility == null) return;

            // The repositories are rebuilt on every load, so they work on the context DBManager
            // holds at that moment.
            _shiftRepository = new ShiftRepository(DBManager.VoyageEntities);
            _scheduleInShiftRepository = new ScheduleInShiftRepository(DBManager.VoyageEntities);

            ShiftList = new ObservableCollection<ShiftModel>(
                _shiftRepository.GetAllByFacility(_selectedFacility.Id).Select(it => it.ShiftToModel(_selectedFacility)));
            // A facility without shifts leaves the selection null, which clears the timeline
            // through ShiftChangedEvent.
            SelectedShift = ShiftList.FirstOrDefault();
        }

        private void facilityChangedExecute(FacilityModel facilityModel)
        {
            _selectedFacility = facilityModel;
            InitializeShifts();
        }

        public void StartDrag(DragInfo dragInfo)
        {
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move;
            // The ShiftModel instance itself is the drag data, so a drop target receives the same
            // object that ShiftList holds.
            dragInfo.Data = dragInfo.SourceItem;
        }
    }
}
