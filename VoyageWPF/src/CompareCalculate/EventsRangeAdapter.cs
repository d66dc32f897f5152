/*
 * Keeps a half-open window [Left, Right) of indices into the destination event list covering
 * events whose RecTime lies within a min/max range. The first call finds both borders by searching
 * the list. Later calls scan forward from the previous borders, so the list must be sorted by
 * RecTime and ranges must advance over time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VoyageWPF.Model;

namespace VoyageWPF.CompareCalculate
{
    class EventsRangeAdapter
    {
        private readonly List<EventWPFModel> _dest;
        private readonly List<EventWPFModel> _source;
        public int LeftNormalBorderIndex { get; set; }
        public int RightNormalBorderIndex { get; set; }

        public EventsRangeAdapter(
          List<EventWPFModel> source,
          List<EventWPFModel> dest
          )
        {
            _source = source;
            _dest = dest;
            // -1 marks that no border has been found yet, so the first ChangeBordersIndex call
            // does a full search.
            LeftNormalBorderIndex = -1;
            RightNormalBorderIndex = -1;
        }

        public void ChangeBordersIndex(int sourceIndex, DateTime? minBorder, DateTime? maxBorder)
        {
            if (LeftNormalBorderIndex == -1)
            {
                var left = _dest.FirstOrDefault(it => it.RecTime >= minBorder);
                var right = _dest.FirstOrDefault(it => it.RecTime > maxBorder);
                if (left != null)
                {
                    LeftNormalBorderIndex = _dest.IndexOf(left);
                    // Count, one past the last index, means no event lies past maxBorder, as in
                    // later calls.
                    RightNormalBorderIndex = right != null ? _dest.IndexOf(right) : _dest.Count;
                }
                else
                {
                    // No event reaches minBorder, so both borders collapse to 0, giving an empty
                    // window.
                    LeftNormalBorderIndex = 0;
                    RightNormalBorderIndex = 0;
                }
            }
            else
            {
                bool find = false;
                // Example: RecTimes 10, 20, 30 with Left at 0 and range [15, 25]. Index 1 (20) is
                // at least 15 and at most 25, so Left becomes 1. The right scan then stops at
                // index 2 (30 > 25), and the window [1, 2) holds just 20.
                for (int i = LeftNormalBorderIndex; i < _dest.Count; i++)
                {
                    if (_dest[i].RecTime >= minBorder)
                    {
                        if (_dest[i].RecTime <= maxBorder)
                        {
                            LeftNormalBorderIndex = i;
                            find = true;
                        }
                        else
                        {
                            // The first event past minBorder is already past maxBorder, so both
                            // borders point at it, giving an empty window. The right scan is
                            // skipped.
                            LeftNormalBorderIndex = i;
                            RightNormalBorderIndex = i;
                            return;
                        }
                        break;
                    }
                }
                // если вдруг в новом диапазоне все события выходят за максимум, записываем регистрацию отправления
                if (!find)
                {
                    LeftNormalBorderIndex = _dest.Count - 1;
                }
                find = false;
                // Starts at the old right border, so this border only moves forward.
                for (int i = RightNormalBorderIndex; i < _dest.Count; i++)
                {
                    if (_dest[i].RecTime > maxBorder)
                    {
                        RightNormalBorderIndex = i;
                        find = true;
                        break;
                    }
                }

                // если вдруг в новом диапазоне все события выходят за максимум, записываем регистрацию прибытия
                if (!find)
                {
                    RightNormalBorderIndex = _dest.Count;
                }
            }
        }
    }
}
