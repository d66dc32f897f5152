using System.Collections.Generic;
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
    /// The points (marks) of the facility chosen elsewhere. Marks of routes made from recorded
    /// events arrive by AddPointInfoEvent; the list is the drag source of points for the route and
    /// schedule timelines. It holds no data until a FacilityChangedEvent arrives.
    /// </summary>
    class PointListViewModel : ViewModelBase, IDragSource
    {
        private IPointInfoRepository _pointInfoRepository;

        private FacilityModel _selectedFacility;
        private ObservableCollection<PointInfoModel> _pointList;

        public PointListViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            SaveChanges = new RelayCommand(saveChangesExecute, canSaveChangesExecute);

            EventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread, false);
            EventAggregator.GetEvent<AddPointInfoEvent>().Subscribe(addPointInfoExecute, ThreadOption.UIThread, false);
        }

        public ObservableCollection<PointInfoModel> PointList
        {
            get { return _pointList; }
            set
            {
                _pointList = value;
                RaisePropertyChanged(() => PointList);
            }
        }

        public ICommand SaveChanges { get; set; }

        /// <summary>
        /// Loads the selected facility's points from the current database; with no facility the
        /// list is kept as it is.
        /// </summary>
        public void InitializeSchedulePoint()
        {
            if (_selectedFacility == null) return;

            _pointInfoRepository = new PointInfoRepository(DBManager.VoyageEntities);
            PointList = new ObservableCollection<PointInfoModel>(
                _pointInfoRepository.GetAllByFacilityId(_selectedFacility.Id).Select(it => it.PointInfoToModel()));
        }

        private void facilityChangedExecute(FacilityModel facilityModel)
        {
            _selectedFacility = facilityModel;
            InitializeSchedulePoint();
        }

        /// <summary>
        /// Adds the marks the facility does not have yet, each once; they reach the database with
        /// the next save.
        /// </summary>
        private void addPointInfoExecute(IEnumerable<PointInfoModel> points)
        {
            if (_selectedFacility == null || PointList == null) return;

            foreach (PointInfoModel point in points)
            {
                if (PointList.Any(it => it.MarkId == point.MarkId)) continue;
                point.FacilityId = _selectedFacility.Id;
                PointList.Add(point);
            }
        }

        private void saveChangesExecute(object obj)
        {
            foreach (PointInfoModel point in PointList)
            {
                _pointInfoRepository.Save(point.PointInfoModelToEntity());
            }
        }

        private bool canSaveChangesExecute(object obj)
        {
            return _selectedFacility != null && PointList != null && PointList.Any();
        }

        /// <summary>
        /// Drags carry the point itself; ScheduleViewModel and ScheduleDayViewModel accept it.
        /// </summary>
        public void StartDrag(DragInfo dragInfo)
        {
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move;
            dragInfo.Data = dragInfo.SourceItem;
        }
    }
}
