/*
 * Keeps a schedule's points and a timeline control in step. Each point is stored as start and end
 * seconds from a fixed anchor date. It becomes a duration event on the timeline whose Tag is the
 * point model itself, and timeline edits are written back into those same models. A schedule
 * arrives through ScheduleChangedEvent: the outgoing schedule's events are first copied back into
 * its points, then the timeline is rebuilt through InitializeData and UpdateSchedulePoints. The
 * duration is shown as a DateTime on the anchor date, checked before it moves the timeline's end,
 * and its old value is published to other listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;
using Model.Repository.Interfaces;
using VoyageWPF.Model.MVVMCore;
using System.Windows.Input;
using Model.Repository;
using Model.Repository.Implementation;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Events;
using TimelineEx;
using TimelineLibrary;
using GongSolutions.Wpf.DragDrop;
using System.Windows;
using System.ComponentModel;
using VoyageWPF.DB;
using VoyageWPF.Common.Extentions;


namespace VoyageWPF.ViewModel
{
    /// <summary>
    /// Implements IDropTarget so the timeline can accept dragged point descriptions, which DragOver
    /// filters and Drop turns into new events.
    /// </summary>
    class ScheduleViewModel : ViewModelBase, IDropTarget
    {

        IScheduleRepository _scheduleRepository;
        ISchedulePointRepository _schedulePointRepository;
        ScheduleModel _sModel;
        FacilityModel _selectedFacility;
        TimelineTrayEx _timeLine;
        private DateTime _scheduleDuration;
        /// <summary>
        /// Setting the current schedule also notifies IsEnable, since the view is enabled only
        /// while a schedule is loaded.
        /// </summary>
        private ScheduleModel _scheduleModel
        {
            get { return _sModel; }
            set
            {
                _sModel = value;
                RaisePropertyChanged(() => IsEnable);
            }
        }
        /// <summary>
        /// Anchor for all point times: a point's StartTime and EndTime are seconds after this
        /// moment, and the duration is shown as this date plus the schedule length.
        /// </summary>
        private readonly DateTime _startDate = new DateTime(2000, 1, 1);
        public ScheduleViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItemsExecute, CanDeleteSelectedItemsExecute);
            SaveChangesCommand = new RelayCommand(saveChangesExecute, canSaveChangesExecute);
            // The filter drops notifications carrying the schedule already loaded, so
            // re-publishing it does not rebuild the timeline or overwrite its points.
            eventAggregator.GetEvent<ScheduleChangedEvent>().Subscribe(ScheduleChanged, ThreadOption.UIThread, false, CanScheduleChanged);
            eventAggregator.GetEvent<FacilityChangedEvent>().Subscribe(facilityChangedExecute, ThreadOption.UIThread, false);
            eventAggregator.GetEvent<UpdateSchedulePointsDescriptionEvent>().Subscribe(updatePointsDescription, ThreadOption.UIThread, false);
        }

        public ScheduleModel ScheduleModel
        {
            get { return _scheduleModel; }
        }

        public TimelineTrayEx TimeLine
        {
            get
            {
                return _timeLine;
            }
            set
            {
                _timeLine = value;
            }
        }

        public bool IsEnable
        {
            get { return _scheduleModel != null; }
        }
        public TimelineBand TimeLineBand { get; set; }


        public DateTime ScheduleDuration
        {
            get
            {
                return _scheduleDuration;
            }
            set
            {
                // A new value is applied only if it differs and passes validation. Only its hour
                // and minute are kept, so 01:30:45 gives a duration of 1:30 and a stored value of
                // 01:30:00 on the anchor date. The old duration is published so listeners can
                // react, and a rejected value raises PropertyChanged so the binding shows the
                // stored value again.
                if (_scheduleDuration.Ticks != value.Ticks && IsScheduleDurationValid(value))
                {
                    var old = _scheduleModel.Duration;
                    _scheduleModel.Duration = new TimeSpan(value.Hour, value.Minute, 0);
                    TimeLine.MaxDateTime = TimeLine.MinDateTime + _scheduleModel.Duration;
                    _scheduleDuration = new DateTime(_startDate.Ticks + _scheduleModel.Duration.Ticks);
                    EventAggregator.GetEvent<ScheduleDurationChangedEvent>().Publish(old);
                }
                else
                {
                    RaisePropertyChanged(() => ScheduleDuration);
                }
               
            }
        }
        /// <summary>
        /// Sets the duration without validation, without moving the timeline's end and without
        /// publishing ScheduleDurationChangedEvent; only the model and the bound value change.
        /// </summary>
        public void ChangeDuration(DateTime newValue)
        {
            _scheduleDuration = newValue;
            _scheduleModel.Duration = new TimeSpan(_scheduleDuration.Hour, _scheduleDuration.Minute,0);
            RaisePropertyChanged(() => ScheduleDuration);
        }
        public ICommand DeleteSelectedItemsCommand { get; set; }

        /// <summary>
        /// Keeps the unselected events, then calls the refresh handler directly so the schedule's
        /// points match the shortened event list.
        /// </summary>
        private void DeleteSelectedItemsExecute(object obj)
        {
            var events = TimeLine.TimelineEvents.Where(it => !it.Selected).ToList();
            TimeLine.ResetEvents(events, true);
            TimeLineOnTimelineUpdated(null, EventArgs.Empty);
        }

        private bool CanDeleteSelectedItemsExecute(object obj)
        {
            return TimeLine.TimelineEvents.Any(it => it.Selected);
        }

        public ICommand SaveChangesCommand { get; set; }

        private void saveChangesExecute(object obj)
        {
            saveSchedulePoint();
        }

        private bool canSaveChangesExecute(object obj)
        {
            return _scheduleModel != null && TimeLine != null;
        }

        private void facilityChangedExecute(FacilityModel facilityModel)
        {
            _selectedFacility = facilityModel;
        }

        /// <summary>
        /// Rejects a duration under 20 minutes (hour 0, minute below 20) and any value earlier than
        /// the end of an existing event, showing a warning in each case. The comparison with event
        /// ends uses the full DateTime, so the value must lie on the anchor date like the events.
        /// </summary>
        private bool IsScheduleDurationValid(DateTime value)
        {
            if (value.Hour > new TimeSpan(23, 59, 59).Hours)
            {
                MessageBox.Show("Слишком большая длитльность маршрута", "", System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            if (value.Hour == 0 && value.Minute < 20)
            {
                MessageBox.Show("Слишком маленькая длитльность маршрута", "", System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            if (TimeLine != null && TimeLine.TimelineEvents.Any(it => it.EndDate > value))
            {
                MessageBox.Show("Нельзя уменьшить длительность маршрута, так как не все события будут входить в промежуток", "", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }



            return true;
        }
        /// <summary>
        /// Before switching, the outgoing schedule's points are refreshed from the timeline so its
        /// edits stay in that model object; then the timeline is rebuilt for the new schedule,
        /// which may be null.
        /// </summary>
        private void ScheduleChanged(ScheduleModel scheduleModel)
        {
            if (_scheduleModel != null && TimeLine != null)
            {
                _scheduleModel.SchedulePoints = _timeLine.TimelineEvents.Select(eventToSchedulePointModel).ToList();
            }
       
            _scheduleModel = scheduleModel;
            InitializeData();
        }

        private bool CanScheduleChanged(ScheduleModel scheduleModel)
        {
            return scheduleModel != _scheduleModel;
        }



        /// <summary>
        /// Creates fresh repositories over the shared DBManager context on every call. With a
        /// timeline and a schedule, it sets the bound duration, places the current time 10 minutes
        /// after the anchor, bounds the view to the anchor plus the duration, and rebuilds the
        /// events; with no schedule it clears the timeline.
        /// </summary>
        public void InitializeData()
        {
            _scheduleRepository = new ScheduleRepository(DBManager.VoyageEntities);
            _schedulePointRepository = new SchedulePointRepository(DBManager.VoyageEntities);            
                
             if (TimeLine == null)
            {
            }
            else if (_scheduleModel != null)
            {
                _scheduleDuration = new DateTime(_startDate.Ticks + _scheduleModel.Duration.Ticks);

                RaisePropertyChanged(() => ScheduleDuration);

                TimeLine.CurrentDateTime = _startDate.AddMinutes(10);
                TimeLine.MinDateTime = _startDate;
                TimeLine.MaxDateTime = TimeLine.MinDateTime + _scheduleModel.Duration;

                UpdateSchedulePoints();
                // The handler is attached once, however often the schedule changes.
                TimeLine.EventsRefreshed -= new EventHandler(TimeLineOnTimelineUpdated);
                TimeLine.EventsRefreshed += new EventHandler(TimeLineOnTimelineUpdated);
            }
            else
            {
                TimeLine.ClearEvents();
            }  
           
        }

        /// <summary>
        /// Reads the schedule's duration, so a schedule must be loaded whenever TimeLine is set
        /// before this call.
        /// </summary>
        public void InitializeTimeLine()
        {
            if (TimeLine != null)
            {
                TimeLine.CurrentDateTime = _startDate.AddHours(1);
                TimeLine.MinDateTime = _startDate;
                TimeLine.MaxDateTime = TimeLine.MinDateTime + _scheduleModel.Duration;
            }
          
        }
        /// <summary>
        /// Runs after the timeline refreshes its events; it maps every event back into its tagged
        /// point so the schedule's points follow moves, resizes and deletions.
        /// </summary>
        private void TimeLineOnTimelineUpdated(object sender, EventArgs eventArgs)
        {
            var events = _timeLine.TimelineEvents;

            if(_scheduleModel!=null)
            _scheduleModel.SchedulePoints = events.Select(eventToSchedulePointModel).ToList();
        }

        /// <summary>
        /// Expects a loaded schedule. Seconds become offsets from the anchor, so a StartTime of
        /// 5400 gives 01:30 on the anchor date, and the point model is kept in Tag so later edits
        /// map back to the same object.
        /// </summary>
        public void UpdateSchedulePoints()
        {
            if (TimeLine == null)
            {
                return;
            }
            var events = new List<TimelineEvent>();

            foreach (var schedulePointModel in _scheduleModel.SchedulePoints)
            {
                var timelineEvent = new TimelineEvent();

                timelineEvent.Tag = schedulePointModel;
                timelineEvent.Title = schedulePointModel.MarkDescription;
                timelineEvent.Description = schedulePointModel.MarkId;
                timelineEvent.IsDuration = true;
              
                timelineEvent.StartDate = _startDate + new TimeSpan(0, 0, 0, (int)schedulePointModel.StartTime);
                timelineEvent.EndDate = _startDate + new TimeSpan(0, 0, 0, (int)schedulePointModel.EndTime);
                timelineEvent.EventColor = "Red";
                events.Add(timelineEvent);
            }

            TimeLine.ResetEvents(events, true);

        }

        /// <summary>
        /// Writes the event's times into the tagged point in place and returns that same object, so
        /// every call changes the model. Times are then cut to whole minutes, for example 5430
        /// seconds becomes 5400.
        /// </summary>
        private SchedulePointModel eventToSchedulePointModel(TimelineEvent timelineEvent)
        {
            var schedulePoint = (SchedulePointModel) timelineEvent.Tag;
            schedulePoint.StartTime = timelineEvent.StartDate.SecondsBetween(_startDate);
            schedulePoint.EndTime = timelineEvent.EndDate.SecondsBetween(_startDate);

            schedulePoint.StartTime = schedulePoint.StartTime - schedulePoint.StartTime%60;
            schedulePoint.EndTime = schedulePoint.EndTime - schedulePoint.EndTime%60;


            return schedulePoint;
        }

        /// <summary>
        /// Deletes every stored point of the current schedule, then saves one entity per timeline
        /// event, so the stored set follows the timeline.
        /// </summary>
        private void saveSchedulePoint()
        {
            var points = _schedulePointRepository.GetAll().Where(it => it.ScheduleId == _scheduleModel.Id);
            foreach (var point in points)
            {
                _schedulePointRepository.Delete(point);
            }
            var events = _timeLine.TimelineEvents;
            var schedulePoints = events.Select(eventToSchedulePointModel);

            foreach (var schedulePointModel in schedulePoints)
            {
                _schedulePointRepository.Save(schedulePointModel.SchedulePointModelToEntity());
            }
            // Maps the events a second time; the mapping changes the same tagged models, so the
            // list holds the objects just saved.
            _scheduleModel.SchedulePoints = events.Select(eventToSchedulePointModel).ToList();


        }

        private void saveSchedule()
        {
            _scheduleRepository.Save(_scheduleModel.ScheduleModelToEntity());
         
        }

        /// <summary>
        /// Refreshes event titles from their tagged points after mark descriptions change
        /// elsewhere; it reads TimeLine without a null check.
        /// </summary>
        private void updatePointsDescription(object obj)
        {
            
                foreach (var timelineEvent in TimeLine.TimelineEvents)
                {
                    var model = (SchedulePointModel)timelineEvent.Tag;
                    timelineEvent.Title = model.MarkDescription;
                }

                return;
      
        }

        /// <summary>
        /// Only PointInfoModel data gets a highlight and a move effect; other data gets neither.
        /// </summary>
        public void DragOver(DropInfo dropInfo)
        {
            if (dropInfo.Data is PointInfoModel)
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                dropInfo.Effects = DragDropEffects.Move;
            }


        }

        public void DragOut(DropInfo dropInfo)
        {

        }
        public DateTime? _DragOverTime { get; set; }

        public void Drop(DropInfo dropInfo)
        {
            // A loaded schedule is required because the new point stores the schedule's id.
            if (_scheduleModel == null)
            {
                MessageBox.Show("Необходимо создать машршут");

                return;
            }
            var pointInfo = (PointInfoModel)dropInfo.Data;

            // The pointer position relative to the timeline is turned into an offset from the
            // first visible time of the main band.
            TimeLine.CaptureMouse();
            var position = Mouse.GetPosition(TimeLine);
            var time = TimeLine.MainBand.M_calc.PixelsToTimeSpan(position.X);

            TimeLine.ReleaseMouseCapture();

            var events = _timeLine.TimelineEvents;

            // Existing events lose their seconds so all times stay on whole minutes, matching what
            // eventToSchedulePointModel stores.
            events.ForEach(it => it.StartDate = new DateTime(it.StartDate.Year, it.StartDate.Month,it.StartDate.Day, it.StartDate.Hour, it.StartDate.Minute,0));
            events.ForEach(it => it.EndDate = new DateTime(it.EndDate.Year, it.EndDate.Month, it.EndDate.Day, it.EndDate.Hour, it.EndDate.Minute, 0));



            var newEvent = new TimelineEvent();
            newEvent.Title = pointInfo.Description;
            newEvent.Description = pointInfo.MarkId;
            newEvent.IsDuration = true;

            newEvent.StartDate = TimeLine.MainBand.M_calc.MinVisibleDateTime+ time;
            newEvent.StartDate = new DateTime(newEvent.StartDate.Year, newEvent.StartDate.Month, newEvent.StartDate.Day, newEvent.StartDate.Hour, newEvent.StartDate.Minute,0);

           // The new event lasts DefaultCrossPointRange seconds from the drop time, cut to whole
           // minutes.
           newEvent.EndDate = TimeLine.MainBand.M_calc.MinVisibleDateTime.AddSeconds(Properties.Settings.Default.DefaultCrossPointRange) + time;
            newEvent.EndDate = new DateTime(newEvent.EndDate.Year, newEvent.EndDate.Month, newEvent.EndDate.Day, newEvent.EndDate.Hour, newEvent.EndDate.Minute, 0);

            // Clamping keeps the event inside the schedule: a drop before the anchor gives the
            // first 10 minutes, and one that runs past the end is moved to finish at it. With a
            // 1:30 duration, a drop at 1:25 and a 600-second range give 1:20 to 1:30.
            if (newEvent.StartDate < _startDate)
            {
                newEvent.StartDate = _startDate;
                newEvent.EndDate = _startDate.AddMinutes(10);
            }
            else if (newEvent.EndDate > _startDate + (ScheduleDuration - _startDate))
            {
                newEvent.EndDate = _startDate + (ScheduleDuration - _startDate);
                newEvent.StartDate = newEvent.EndDate.AddMinutes(-10);
            }
            
            newEvent.EventColor = "Red";
            // The tagged point carries the mark id, schedule id and second offsets, so
            // eventToSchedulePointModel can update it later.
            newEvent.Tag = new SchedulePointModel() { MarkId = newEvent.Description, ScheduleId = _scheduleModel.Id, StartTime = newEvent.StartDate.SecondsBetween(_startDate), EndTime = newEvent.EndDate.SecondsBetween(_startDate) };
       
            events.Add(newEvent);
            
            // Resetting with the full list, existing events included, puts the new event on the
            // timeline.
            TimeLine.ResetEvents(events,true);
        }




    }
}
