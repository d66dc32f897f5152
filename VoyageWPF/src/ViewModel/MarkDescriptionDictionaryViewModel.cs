using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Model.Repository.Implementation;
using MSCompactDBModel;
using VoyageWPF.DB;
using VoyageWPF.Events;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel
{
    /// <summary>
    /// The point names of the marks (the PointDictionary table), shared by the whole program;
    /// empty until UpdateRecords reads them from the open database.
    /// </summary>
    public class MarkDescriptionDictionaryViewModel : ViewModelBase
    {
        private static MarkDescriptionDictionaryViewModel _instance;

        private MarkDescriptionDictionaryViewModel() : base(EventManager.EventAggregator)
        {
            Points = new ObservableCollection<PointDictionary>();
            SaveCommand = new RelayCommand(saveExecute, it => DBManager.IsConnected);
        }

        public static MarkDescriptionDictionaryViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MarkDescriptionDictionaryViewModel();
                }
                return _instance;
            }
        }

        public ObservableCollection<PointDictionary> Points { get; private set; }

        /// <summary>
        /// The point name of the mark, or an empty string when the mark has none.
        /// </summary>
        public string GetDescription(string markId)
        {
            var point = GetPointDescription(markId);
            return point != null ? point.PointName : string.Empty;
        }

        public PointDictionary GetPointDescription(string markId)
        {
            return Points.FirstOrDefault(it => it.MarkId == markId);
        }

        /// <summary>
        /// Reads the names of a database just opened.
        /// </summary>
        public void InitializeData()
        {
            UpdateRecords();
        }

        /// <summary>
        /// Reads the names again from the open database.
        /// </summary>
        public void UpdateRecords()
        {
            Points = new ObservableCollection<PointDictionary>(new PointDictionaryRepository(DBManager.VoyageEntities).GetAll());
            RaisePropertyChanged(() => Points);
        }

        /// <summary>
        /// Stores the names as edited in the view, rows added there included, and lets the route
        /// timelines show them.
        /// </summary>
        public ICommand SaveCommand { get; private set; }

        private void saveExecute(object obj)
        {
            var repository = new PointDictionaryRepository(DBManager.VoyageEntities);
            foreach (var point in Points.Where(it => !string.IsNullOrEmpty(it.MarkId)).ToList())
            {
                if (point.Id == Guid.Empty)
                    point.Id = Guid.NewGuid();
                repository.Save(point);
            }
            DBManager.SaveChanges();
            UpdateRecords();
            EventAggregator.GetEvent<UpdateSchedulePointsDescriptionEvent>().Publish(null);
        }
    }

    /// <summary>
    /// The same dictionary under the name the editor's start-up uses.
    /// </summary>
    static class PointDictionaryPresenter
    {
        public static MarkDescriptionDictionaryViewModel GetInstance
        {
            get { return MarkDescriptionDictionaryViewModel.Instance; }
        }
    }
}
