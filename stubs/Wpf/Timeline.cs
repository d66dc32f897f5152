// Stand-in for TimelineLibrary and its TimelineEx extension (the WPF timeline control: tray, bands,
// events), which no registry serves here. The tray is a list of its events (start, end, title,
// description, in the event's colour); a listed event is selected by selecting its row, and the
// Left/Right keys move the selected events along the timeline a minute at a time. The tray's full
// width spans MinDateTime..MaxDateTime, which is how its band turns pixels into time.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TimelineLibrary;

namespace TimelineLibrary
{
    public class TimelineEvent : INotifyPropertyChanged
    {
        private string _title;
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _selected;

        public event PropertyChangedEventHandler PropertyChanged;

        public object Tag { get; set; }
        public string Description { get; set; }
        public bool IsDuration { get; set; }
        public string EventColor { get; set; }
        public double HeightOverride { get; set; }

        public string Title
        {
            get { return _title; }
            set { Set(ref _title, value, "Title"); }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { Set(ref _startDate, value, "StartDate"); }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { Set(ref _endDate, value, "EndDate"); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { Set(ref _selected, value, "Selected"); }
        }

        private void Set<T>(ref T field, T value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    public class TimelineBand
    {
        public TimelineBand(TimelineCalculator calculator)
        {
            M_calc = calculator;
        }

        public TimelineCalculator M_calc { get; private set; }
    }

    /// <summary>
    /// Maps the band's pixels to time: the surface's whole width spans
    /// MinVisibleDateTime..MaxVisibleDateTime.
    /// </summary>
    public class TimelineCalculator
    {
        private readonly FrameworkElement _surface;

        public TimelineCalculator(FrameworkElement surface)
        {
            _surface = surface;
        }

        public DateTime MinVisibleDateTime { get; set; }
        internal DateTime MaxVisibleDateTime { get; set; }

        public TimeSpan PixelsToTimeSpan(double pixels)
        {
            if (_surface.ActualWidth <= 0)
                return TimeSpan.Zero;
            return TimeSpan.FromTicks((long)((MaxVisibleDateTime - MinVisibleDateTime).Ticks * pixels / _surface.ActualWidth));
        }
    }
}

namespace TimelineEx
{
    public class TimelineTrayEx : ListBox
    {
        public TimelineTrayEx()
        {
            MainBand = new TimelineBand(new TimelineCalculator(this));
            TimelineEvents = new List<TimelineEvent>();
            SelectionMode = SelectionMode.Extended;
            VirtualizingPanel.SetIsVirtualizing(this, false);

            var line = new MultiBinding { StringFormat = "{0:HH:mm} – {1:HH:mm}  {2}  {3}" };
            foreach (var path in new[] { "StartDate", "EndDate", "Title", "Description" })
                line.Bindings.Add(new Binding(path));
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, line);
            text.SetBinding(TextBlock.ForegroundProperty, new Binding("EventColor") { TargetNullValue = SystemColors.ControlTextBrush });
            ItemTemplate = new DataTemplate { VisualTree = text };

            var row = new Style(typeof(ListBoxItem));
            row.Setters.Add(new Setter(ListBoxItem.IsSelectedProperty, new Binding("Selected") { Mode = BindingMode.TwoWay }));
            ItemContainerStyle = row;
        }

        /// <summary>Raised after the events were reset or cleared.</summary>
        public event EventHandler EventsRefreshed;

        /// <summary>Raised after the user moved events on the tray.</summary>
        public event EventHandler TimelineUpdated;

        public List<TimelineEvent> TimelineEvents { get; private set; }

        public TimelineBand MainBand { get; private set; }

        public DateTime CurrentDateTime { get; set; }

        public DateTime MinDateTime
        {
            get { return MainBand.M_calc.MinVisibleDateTime; }
            set { MainBand.M_calc.MinVisibleDateTime = value; }
        }

        public DateTime MaxDateTime
        {
            get { return MainBand.M_calc.MaxVisibleDateTime; }
            set { MainBand.M_calc.MaxVisibleDateTime = value; }
        }

        /// <summary>
        /// Shows the given events in time order instead of the current ones. With adjustDates the
        /// current date moves to the first event.
        /// </summary>
        public void ResetEvents(IEnumerable<TimelineEvent> events, bool adjustDates)
        {
            TimelineEvents = events.OrderBy(it => it.StartDate).ToList();
            if (adjustDates && TimelineEvents.Count > 0)
                CurrentDateTime = TimelineEvents[0].StartDate;
            ItemsSource = TimelineEvents;
            EventsRefreshed?.Invoke(this, EventArgs.Empty);
        }

        public void ClearEvents()
        {
            ResetEvents(new List<TimelineEvent>(), false);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            var minutes = e.Key == Key.Left ? -1 : e.Key == Key.Right ? 1 : 0;
            var moved = TimelineEvents.Where(it => it.Selected).ToList();
            if (minutes == 0 || moved.Count == 0 || moved.Any(it =>
                    it.StartDate.AddMinutes(minutes) < MinDateTime || it.EndDate.AddMinutes(minutes) > MaxDateTime))
            {
                base.OnKeyDown(e);
                return;
            }
            foreach (var timelineEvent in moved)
            {
                timelineEvent.StartDate = timelineEvent.StartDate.AddMinutes(minutes);
                timelineEvent.EndDate = timelineEvent.EndDate.AddMinutes(minutes);
            }
            e.Handled = true;
            TimelineUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
