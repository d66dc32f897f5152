/*
 * Holds a selected date and facility and rebuilds the day-bypass records shown for them. Facility
 * and schedule-date events are handled on the UI thread. Setting CalendarSelectedDate rebuilds the
 * list and publishes SelectedDateChanged, while a date received from the schedule event updates
 * the field without publishing it again. The records come from the facility's actual schedule for
 * that date plus the next-day records, sorted by RealCrossTime.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.Statistics;

#endregion

namespace VoyageWPF.ViewModel {

    /// <summary>
    ///     Timeline业务统计
    /// </summary>
    internal class DayBypassViewModel : ViewModelBase {
        #region field

        /// <summary>
        ///     选定的日期
        /// </summary>
        private DateTime _calendarSelectedDate;

        #endregion
        /// <summary>
        ///     选定的设施
        /// </summary>
        private FacilityModel _selectedFacility;
        private List<DayBypassRecordModel> _dayBypassRecords;

        #region Constructor

        /// <summary>
        ///     构造方法
        /// </summary>
        public DayBypassViewModel(IEventAggregator eventAggregator) : base(eventAggregator) {
            // This runs before the subscriptions below and before any facility is set, so the list
            // stays unbuilt while the initial date is still published.
            CalendarSelectedDate = DateTime.Now;
            ///设施切换事件，
            EventAggregator.GetEvent<FacilityChangedEvent>()
                           .Subscribe(facilityChangedExecute, ThreadOption.UIThread);
            CalendarMouseClickCommand = new RelayCommand(CalendarMouseClickCommandExecute);
            // changeDate writes the field rather than the property, so a date received here is not
            // published back as SelectedDateChanged.
            EventAggregator.GetEvent<SelectedDateInScheduleChanged>().Subscribe(changeDate, ThreadOption.UIThread);
        }

        #endregion

        #region properties

        public DateTime CalendarSelectedDate {
            get { return _calendarSelectedDate; }
            set {
                _calendarSelectedDate = value;
                // The list is rebuilt before the new date is published.
                selectedDateChanged();
                ///向主界面广播改变时间的消息
                EventAggregator.GetEvent<SelectedDateChanged>().Publish(value);
            }
        }

        /// <summary>
        /// The setter raises no change notification, so the code that assigns it raises one after
        /// the list is complete.
        /// </summary>
        public List<DayBypassRecordModel> DayBypassRecords {
            get => _dayBypassRecords;
            set => _dayBypassRecords = value;
        }

        public ICommand CalendarMouseClickCommand { get; set; }


        #endregion

        #region 方法

        /// <summary>
        ///     日期栏被点击的时触发的命令
        /// </summary>
        /// <param name="obj"></param>
        private void CalendarMouseClickCommandExecute(object obj) {
            selectedDateChanged();
        }

        /// <summary>
        /// 更换日期
        /// </summary>
        /// <param name="date"></param>
        private void changeDate(DateTime date) {
            // Writing the field skips the setter's publish, and the notification below keeps a
            // bound calendar in step.
            _calendarSelectedDate = date;
            RaisePropertyChanged(() => CalendarSelectedDate);
            try {
                // An exception while rebuilding the list empties it, so no records of the previous
                // date stay shown.
                selectedDateChanged();
            }
            catch (Exception) {
                DayBypassRecords = new List<DayBypassRecordModel>();
                RaisePropertyChanged(() => DayBypassRecords);
                return;
            }
        }

        /// <summary>
        ///     选中的时间发生改变
        /// </summary>
        private void selectedDateChanged() {
            // Without a facility the previous records stay and no notification is raised.
            if (_selectedFacility == null) {
                return;
            }
            var allScheduleDays = _selectedFacility.ScheduleDayModels;
            DayBypassRecords =
                DayBypassHelper.GetOneDayDayBypassRecords(
                    ScheduleDayHelper.GetActualScheduleModel(allScheduleDays, _calendarSelectedDate));
            var nextDayBypassRecords
                = DayBypassHelper.GetNextDayBypassRecords(ScheduleDayHelper.GetActualScheduleModel(allScheduleDays,
                                                                                                   _calendarSelectedDate));
            if (nextDayBypassRecords != null) {
                // The next-day records join the day's list, and the merged list is sorted by
                // crossing time; for example, records at 09:00 and 07:00 end up in the order
                // 07:00, 09:00.
                DayBypassRecords.AddRange(nextDayBypassRecords);
                DayBypassRecords = DayBypassRecords.OrderBy(it => it.RealCrossTime).ToList();
            }
            // One notification follows both steps, so the view sees only the merged, sorted list.
            RaisePropertyChanged(() => DayBypassRecords);
        }

        /// <summary>
        /// 当前所处的设施发生改变的时候所触发的事件
        /// </summary>
        /// <param name="facilityModel"></param>
        private void facilityChangedExecute(FacilityModel facilityModel) {
            // The list is rebuilt for the selected date.
            _selectedFacility = facilityModel;
            // If facilityModel is null, the list is left as it was.
            selectedDateChanged();
        }

        #endregion
    }
}
