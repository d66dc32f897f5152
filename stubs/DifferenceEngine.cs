// Stand-in for DifferenceEngine (the list-difference library: DiffEngine, DiffList<T>,
// DiffResultSpan, DiffResultSpanStatus), which no registry serves here. DiffEngine aligns two
// lists by their longest common subsequence and reports the runs that match. The status enum
// carries the statuses the program gives compared events; their descriptions are shown in reports.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DifferenceEngine
{
    public enum DiffResultSpanStatus
    {
        [Description("Совпадает")]
        NoChange,
        [Description("Не пройдена")]
        DeleteSource,
        [Description("Нет в графике")]
        DeleteDestination,
        [Description("Добавлено в график")]
        InsertSource,
        [Description("Не сравнивалось")]
        Delete,
        [Description("Точка вне графика")]
        Lack,
        [Description("Отклонение по времени")]
        OK
    }

    public class DiffList<T> : List<T>
    {
        public DiffList()
        {
        }

        public DiffList(IEnumerable<T> items) : base(items)
        {
        }
    }

    /// <summary>
    /// A run of Length items starting at SourceIndex in the source and at DestIndex in the
    /// destination.
    /// </summary>
    public class DiffResultSpan
    {
        public DiffResultSpan(DiffResultSpanStatus status, int sourceIndex, int destIndex, int length)
        {
            Status = status;
            SourceIndex = sourceIndex;
            DestIndex = destIndex;
            Length = length;
        }

        public DiffResultSpanStatus Status { get; private set; }
        public int SourceIndex { get; private set; }
        public int DestIndex { get; private set; }
        public int Length { get; private set; }
    }

    public class DiffEngine
    {
        /// <summary>
        /// Returns the runs of items that match (NoChange), in list order, along a longest common
        /// subsequence of the two lists; the items between the runs are in one list only.
        /// </summary>
        public List<DiffResultSpan> ProcessDiff<T>(IList<T> source, IList<T> destination, Func<T, T, bool> areEqual)
        {
            int n = source.Count, m = destination.Count;
            // common[i, j] is the length of the longest common subsequence of source[i..] and destination[j..].
            var common = new int[n + 1, m + 1];
            for (int i = n - 1; i >= 0; i--)
                for (int j = m - 1; j >= 0; j--)
                    common[i, j] = areEqual(source[i], destination[j])
                        ? common[i + 1, j + 1] + 1
                        : Math.Max(common[i + 1, j], common[i, j + 1]);

            var report = new List<DiffResultSpan>();
            int s = 0, d = 0;
            while (s < n && d < m)
            {
                int s0 = s, d0 = d;
                while (s < n && d < m && areEqual(source[s], destination[d]))
                {
                    s++;
                    d++;
                }
                if (s > s0)
                    report.Add(new DiffResultSpan(DiffResultSpanStatus.NoChange, s0, d0, s - s0));
                else if (common[s + 1, d] >= common[s, d + 1])
                    s++;
                else
                    d++;
            }
            return report;
        }
    }
}
