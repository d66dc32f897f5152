/*
 * View model for picking dates: it keeps a date-ordered list of DateRecord items, a calendar
 * selection, and add/remove commands over that list. Setting the calendar date through its
 * property publishes SelectedDateInScheduleChanged, while an incoming SelectedDateChanged writes
 * only the backing field and raises a notification, so outside changes are not published again.
 * Removal deletes the record through a repository before taking it out of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.Events;
using System.Collections.ObjectModel;
using MSCompactDBModel;

namespace VoyageWPF.ViewModel
{
    internal class DateListPickerViewModel : ViewModelBase
    {
        private DateRecord _listSelectedDate;
        private Visibility _viewVisibility = Visibility.Hidden;
        private DateTime _calendarSelectedDate;
        private readonly IEventAggregator _eventAggregator;
        public DateListPickerViewModel(IEventAggregator eventAggregator, IEnumerable<DateRecord> dates) : base(eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Going through the property publishes the initial date before the subscription below
            // exists.
            CalendarSelectedDate = DateTime.Now;
            // Sorted once here; items added later are appended at the end, not re-sorted.
            DateList = new ObservableCollection<DateRecord>(from it in dates
                                                            orderby it.Date
                                                            select it);

            AddDateCommand = new RelayCommand(addDateCommandExecute, canAddDateCommandExecute);
            RemoveDateCommand = new RelayCommand(removeDateCommandExecute, canRemoveDateCommandExecute);

            // False means the aggregator keeps only a weak reference to this subscriber.
            _eventAggregator.GetEvent<SelectedDateChanged>().Subscribe(changeDate, ThreadOption.UIThread, false);
        }

        public DateTime CalendarSelectedDate
        {
            get { return _calendarSelectedDate; }
            set
            {
                _calendarSelectedDate = value;
                _eventAggregator.GetEvent<SelectedDateInScheduleChanged>().Publish(value);
            }
        }
        public DateRecord ListSelectedDate
        {
            get { return _listSelectedDate; }
            set { _listSelectedDate = value; }
        }
        public ObservableCollection<DateRecord> DateList { get; set; }

        public Visibility ViewVisibility
        {
            get { return _viewVisibility; }
            set
            {
                _viewVisibility = value;
                RaisePropertyChanged(() => ViewVisibility);
            }
        }
        public ICommand AddDateCommand { get; set; }
        private void addDateCommandExecute(object obj)
        {
            // Equality is exact, time of day included, so the same day at another time is not
            // treated as a duplicate.
            if (DateList.Any(it=>it.Date == CalendarSelectedDate))
            {
                System.Windows.MessageBox.Show("Выбранная дата уже добавлена ранее");
                return;
            }
            // A fresh Guid is given to each new record.
            DateList.Add(new DateRecord{ Id = Guid.NewGuid(),Date = CalendarSelectedDate});
        }
        private bool canAddDateCommandExecute(object obj)
        {
            // MinValue is the default of an unset DateTime.
            return CalendarSelectedDate != DateTime.MinValue;
        }
        public ICommand RemoveDateCommand { get; set; }
        private void removeDateCommandExecute(object obj)
        {
            // The stored record is deleted first, and then the same instance is removed from the
            // in-memory list.
            new global::Model.Repository.Implementation.DateRecordRepository(DB.DBManager.VoyageEntities).Delete(ListSelectedDate);
            DateList.Remove(ListSelectedDate);
            RaisePropertyChanged(()=>DateList);
            RaisePropertyChanged(()=>ListSelectedDate);
        }

        private bool canRemoveDateCommandExecute(object obj)
        {
            return ListSelectedDate != null;
        }
        private void changeDate(DateTime date)
        {
            // Writing the field directly skips the setter, so no SelectedDateInScheduleChanged is
            // published back.
            _calendarSelectedDate = date;
            RaisePropertyChanged(()=>CalendarSelectedDate);
        }
    }
}
