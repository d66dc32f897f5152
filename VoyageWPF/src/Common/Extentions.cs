using System;
using System.Collections.Generic;

namespace VoyageWPF.Common.Extentions
{
    public static class TimeExtentions
    {
        /// <summary>
        /// The time of day of a span that may run past midnight: 1.02:30:00 gives 02:30:00.
        /// </summary>
        public static TimeSpan GetDayTimeSpan(this TimeSpan timeSpan)
        {
            return new TimeSpan(0, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        }

        /// <summary>
        /// Whole seconds from startDate to date: 00:12:37 after startDate gives 757.
        /// </summary>
        public static long SecondsBetween(this DateTime date, DateTime startDate)
        {
            return (long)(date - startDate).TotalSeconds;
        }
    }

    /// <summary>
    /// Wraps a value as a grouping key that compares by the value.
    /// </summary>
    public class GroupKey<T>
    {
        private readonly T _value;

        public GroupKey(T value)
        {
            _value = value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as GroupKey<T>;
            return other != null && EqualityComparer<T>.Default.Equals(_value, other._value);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(_value);
        }
    }
}
