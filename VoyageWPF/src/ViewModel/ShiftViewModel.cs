/*
 * Shows one shift at a time on a TimelineTrayEx whose range runs from a fixed base date to the
 * base date plus the shift duration. Every time on the timeline is an offset from that base date.
 * The timeline's events are the working copy of the shift's ScheduleInShiftModels.
 * timeLineOnTimelineUpdated copies them back into the model on each refresh, delete, shift switch
 * and save, and saving then persists the model. TimeLine must be assigned before InitializeData
 * can show anything. Until then, switching shifts only updates the model reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GongSolutions.Wpf.DragDrop;
using Microsoft.Practices.Prism.Events;
using Model.Repository.Implementation;
using Model.Repository.Interfaces;
using TimelineEx;
using TimelineLibrary;
using VoyageWPF.DB;
using VoyageWPF.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel
{
    /// <summary>
    /// The selected shift's schedules on a timeline (tab "ScheduleRoute"). Schedules are dropped
    /// onto it from the schedule list; their starts are kept as seconds from the base date.
    /// </summary>
    class ShiftViewModel : ViewModelBase, IDropTarget
    {
        /// <summary>
        /// Recreated by each InitializeData, which runs on every shift switch.
        /// </summary>
        private IShiftRepository _shiftRepository;
        private IScheduleInShiftRepository _scheduleInShiftRepository;
        private ShiftModel _shiftModel;
        private TimelineTrayEx _timeLine;
        /// <summary>
        /// The duration is held as a clock time on the base date; for example, 8 hours is
        /// 2000-01-01 08:00. Only hour and minute are read back from it, so the setter accepts
        /// durations from 0:01 to 23:59.
        /// </summary>
        private DateTime _shiftDuration;
        /// <summary>
        /// The origin of the timeline and of StartFromInSeconds; second 0 is its midnight.
        /// </summary>
        private readonly DateTime _startDate = new DateTime(2000, 1, 1);

        public ShiftViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            DeleteSelectedItemsCommand = new RelayCommand(deleteSelectedItemsExecute, canDeleteSelectedItemsExecute);
            SaveChangesCommand = new RelayCommand(saveChangesExecute, canSaveChangesExecute);
            // The filter ignores a publication of the shift already shown, so that shift is not
            // copied back and rebuilt for nothing.
            eventAggregator.GetEvent<ShiftChangedEvent>().Subscribe(shiftChanged, ThreadOption.UIThread, false, it => it != _shiftModel);
        }

        public ShiftModel ShiftModel
        {
            get { return _shiftModel; }
        }

        public TimelineTrayEx TimeLine
        {
            get { return _timeLine; }
            set { _timeLine = value; }
        }

        public bool IsEnable
        {
            get { return _shiftModel != null; }
        }

        /// <summary>
        /// Shown as a clock time on the base date. A new value is refused while a schedule on the
        /// timeline would end after it; otherwise ShiftDurationChangedEvent carries the old
        /// duration, so MainViewModel can put it back for a shift already used in a schedule day.
        /// </summary>
        public DateTime ShiftDuration
        {
            get { return _shiftDuration; }
            set
            {
                // The date and the seconds are dropped; for example, a picker value of 09:30:45
                // becomes 9:30.
                var duration = new TimeSpan(value.Hour, value.Minute, 0);
                if (_shiftModel != null && duration != _shiftModel.Duration && isShiftDurationValid(duration))
                {
                    var old = _shiftModel.Duration;
                    // Turned back into the base-date form that ChangeDuration reads.
                    ChangeDuration(_startDate + duration);
                    EventAggregator.GetEvent<ShiftDurationChangedEvent>().Publish(old);
                }
                else
                {
                    // A refused or unchanged value still raises PropertyChanged, so the bound
                    // control returns to the stored duration.
                    RaisePropertyChanged(() => ShiftDuration);
                }
            }
        }

        /// <summary>
        /// Sets the duration without validation and without publishing ShiftDurationChangedEvent.
        /// </summary>
        public void ChangeDuration(DateTime newValue)
        {
            _shiftDuration = newValue;
            // Requires a current shift. Only hour and minute are kept, the same truncation the
            // setter applies.
            _shiftModel.Duration = new TimeSpan(newValue.Hour, newValue.Minute, 0);
            // The timeline's end follows the duration, so later drops are clamped to the new
            // length.
            if (TimeLine != null) TimeLine.MaxDateTime = TimeLine.MinDateTime + _shiftModel.Duration;
            RaisePropertyChanged(() => ShiftDuration);
        }

        private bool isShiftDurationValid(TimeSpan duration)
        {
            if (duration <= TimeSpan.Zero)
            {
                MessageBox.Show("Слишком маленькая длительность графика маршрутов", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            // Example: shortening to 4:00 while a schedule ends at 04:30 on the base date is
            // refused.
            if (TimeLine != null && TimeLine.TimelineEvents.Any(it => it.EndDate > _startDate + duration))
            {
                MessageBox.Show("Нельзя уменьшить длительность графика маршрутов, так как не все маршруты будут входить в промежуток", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }

        #region DeleteSelectedItemsCommand

        public ICommand DeleteSelectedItemsCommand { get; set; }

        private void deleteSelectedItemsExecute(object obj)
        {
            // The timeline is rebuilt from the unselected events only. The copy-back then drops
            // the removed links from the model at once.
            TimeLine.ResetEvents(TimeLine.TimelineEvents.Where(it => !it.Selected).ToList(), true);
            timeLineOnTimelineUpdated(null, EventArgs.Empty);
        }

        private bool canDeleteSelectedItemsExecute(object obj)
        {
            return TimeLine != null && TimeLine.TimelineEvents.Any(it => it.Selected);
        }

        #endregion

        #region SaveChangesCommand

        public ICommand SaveChangesCommand { get; set; }

        /// <summary>
        /// The shift is saved first, so its schedule links never point at a shift that is not
        /// stored; the stored links are then replaced by the ones on the timeline.
        /// </summary>
        private void saveChangesExecute(object obj)
        {
            // Placements made since the last refresh are copied into the model before anything is
            // stored.
            timeLineOnTimelineUpdated(null, EventArgs.Empty);
            _shiftRepository.Save(_shiftModel.ShiftModelToEntity());
            // Deleting the stored links and then saving the model's links makes schedules removed
            // from the timeline disappear from storage as well.
            _scheduleInShiftRepository.DeleteAllByShiftId(_shiftModel.Id);
            foreach (ScheduleInShiftModel item in _shiftModel.ScheduleInShiftModels)
            {
                _scheduleInShiftRepository.Save(item.ScheduleInShiftModelToEntity());
            }
        }

        private bool canSaveChangesExecute(object obj)
        {
            return _shiftModel != null && TimeLine != null;
        }

        #endregion

        /// <summary>
        /// Unsaved moves on the timeline are written back into the outgoing shift first.
        /// </summary>
        private void shiftChanged(ShiftModel shiftModel)
        {
            if (_shiftModel != null && TimeLine != null)
            {
                // The outgoing shift keeps its current placements in memory only; nothing is
                // stored here.
                timeLineOnTimelineUpdated(null, EventArgs.Empty);
            }
            _shiftModel = shiftModel;
            RaisePropertyChanged(() => IsEnable);
            InitializeData();
        }

        public void InitializeData()
        {
            // Created before the early returns, so they follow the current context even when
            // nothing is shown.
            _shiftRepository = new ShiftRepository(DBManager.VoyageEntities);
            _scheduleInShiftRepository = new ScheduleInShiftRepository(DBManager.VoyageEntities);

            if (TimeLine == null)
            {
                return;
            }
            if (_shiftModel == null)
            {
                // With no shift the events are cleared, but the timeline's range is left as it
                // was.
                TimeLine.ClearEvents();
                return;
            }
            // The field is set directly so that validation and ShiftDurationChangedEvent are
            // skipped while loading.
            _shiftDuration = _startDate + _shiftModel.Duration;
            RaisePropertyChanged(() => ShiftDuration);

            TimeLine.CurrentDateTime = _startDate.AddHours(1);
            TimeLine.MinDateTime = _startDate;
            TimeLine.MaxDateTime = TimeLine.MinDateTime + _shiftModel.Duration;

            var events = new List<TimelineEvent>();
            foreach (ScheduleInShiftModel item in _shiftModel.ScheduleInShiftModels)
            {
                events.Add(new TimelineEvent
                {
                    Title = item.ScheduleModel.Name,
                    Description = item.ScheduleModel.Description,
                    IsDuration = true,
                    StartDate = _startDate.AddSeconds(item.StartFromInSeconds),
                    EndDate = _startDate.AddSeconds(item.StartFromInSeconds) + item.ScheduleModel.Duration,
                    EventColor = "Red",
                    Tag = item
                });
            }
            TimeLine.ResetEvents(events, true);

            // Detaching first means repeated loads leave exactly one handler attached.
            TimeLine.EventsRefreshed -= timeLineOnTimelineUpdated;
            TimeLine.EventsRefreshed += timeLineOnTimelineUpdated;
        }

        /// <summary>
        /// Copies the timeline back into the shift: each schedule's start in whole minutes from
        /// the base date.
        /// </summary>
        private void timeLineOnTimelineUpdated(object sender, EventArgs eventArgs)
        {
            if (_shiftModel == null) return;
            _shiftModel.ScheduleInShiftModels = TimeLine.TimelineEvents.Select(it =>
            {
                // Every event built here or in Drop carries its ScheduleInShiftModel in Tag.
                var item = (ScheduleInShiftModel)it.Tag;
                var seconds = (long)(it.StartDate - _startDate).TotalSeconds;
                // Example: a start of 02:17:40 is 8260 seconds, and 8260 - 40 gives 8220, which is
                // 02:17.
                item.StartFromInSeconds = seconds - seconds % 60;
                return item;
            }).ToList();
        }

        #region drag n drop

        public void DragOver(DropInfo dropInfo)
        {
            // Only schedules are highlighted and given a drop effect; other data gets none here.
            if (dropInfo.Data is ScheduleModel)
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                dropInfo.Effects = DragDropEffects.Move;
            }
        }

        public void DragOut(DropInfo dropInfo)
        {
        }

        /// <summary>
        /// Places the dropped schedule at the mouse position, truncated to the minute and kept
        /// inside the shift; a schedule that would overlap another one is refused.
        /// </summary>
        public void Drop(DropInfo dropInfo)
        {
            if (_shiftModel == null)
            {
                MessageBox.Show("Необходимо создать график маршрутов");
                return;
            }
            var schedule = (ScheduleModel)dropInfo.Data;

            TimeLine.CaptureMouse();
            // The mouse X position on the timeline becomes a time offset from the main band's
            // first visible moment.
            var time = TimeLine.MainBand.M_calc.PixelsToTimeSpan(Mouse.GetPosition(TimeLine).X);
            TimeLine.ReleaseMouseCapture();

            var start = TimeLine.MainBand.M_calc.MinVisibleDateTime + time;
            // Seconds are cut off; for example, 03:12:50 becomes 03:12.
            start = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0);
            if (start < TimeLine.MinDateTime)
            {
                start = TimeLine.MinDateTime;
            }
            else if (start + schedule.Duration > TimeLine.MaxDateTime)
            {
                // Example: in an 8:00 shift, a 1:30 schedule dropped at 07:00 is moved to start at
                // 06:30.
                start = TimeLine.MaxDateTime - schedule.Duration;
            }
            var end = start + schedule.Duration;

            var events = TimeLine.TimelineEvents;
            // A schedule longer than the shift is clamped to a start before MinDateTime, and this
            // check catches it. The overlap test uses half-open intervals, so one schedule may
            // start exactly where another ends.
            if (start < TimeLine.MinDateTime || events.Any(it => it.StartDate < end && it.EndDate > start))
            {
                MessageBox.Show("Маршруты в графике маршрутов не могут пересекаться");
                return;
            }
            events.Add(new TimelineEvent
            {
                Title = schedule.Name,
                Description = schedule.Description,
                IsDuration = true,
                StartDate = start,
                EndDate = end,
                EventColor = "Red",
                Tag = new ScheduleInShiftModel
                {
                    ShiftId = _shiftModel.Id,
                    ScheduleModel = schedule,
                    StartFromInSeconds = (long)(start - _startDate).TotalSeconds
                }
            });
            // The shift's model receives the new link the next time timeLineOnTimelineUpdated
            // runs.
            TimeLine.ResetEvents(events, true);
        }

        #endregion
    }
}
