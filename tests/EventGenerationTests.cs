/*
 * Checks how a facility's daily route is expanded by CreateBypassEvents into planned visits over a
 * date range. DiffCalculator then aligns those visits with recorded ones and marks each with a
 * DiffResultSpanStatus. The first test also calls CompareResultViewModel's private
 * afterCompareCalculation by reflection, to see how a leftover visit is paired with a missed plan.
 * The second test checks where the expansion starts and stops around midnight.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DifferenceEngine;
using MSCompactDBModel;
using VoyageWPF.CompareCalculate;
using VoyageWPF.EventGeneration;
using VoyageWPF.Model;
using VoyageWPF.ViewModel.EventsViewModels;
using Xunit;

public class EventGenerationTests
{
    /// <summary>
    /// Builds a recorded visit in May 2024 with only its mark and time set.
    /// </summary>
    private static EventWPFModel recorded(string markId, int day, int hour, int minute)
    {
        return new EventWPFModel { MarkId = markId, RecTime = new DateTime(2024, 5, day, hour, minute, 0) };
    }

    private static FacilityModel dailyRoute()
    {
        // Every day from 08:00 a route: point A from its start to 10 minutes, B from 30 to 40.
        var route = new ScheduleModel { Name = "Route", Duration = TimeSpan.FromHours(1) };
        route.SchedulePoints.Add(new SchedulePointModel { MarkId = "A", StartTime = 0, EndTime = 600 });
        route.SchedulePoints.Add(new SchedulePointModel { MarkId = "B", StartTime = 1800, EndTime = 2400 });
        // StartFromInSeconds is 8 × 3600 = 28800, which puts the route's start at 08:00. The shift
        // and point lists are empty, and only the route list has an entry.
        var scheduleDay = new ScheduleDayModel
        {
            StartFromInSeconds = 8 * 3600,
            ShiftInScheduleDayModels = new List<ShiftInScheduleDayModel>(),
            PointInScheduleDayModels = new List<PointInScheduleDayModel>(),
            ScheduleInScheduleDayModels = new List<ScheduleInScheduleDayModel> { new ScheduleInScheduleDayModel { ScheduleModel = route } }
        };
        // With this repeat rule the day is planned on each date of the range, as both tests'
        // expected plans show.
        scheduleDay.SelectedRepeateRules.Add(new ScheduleDayRepeateRule { RepeateRule = new RepeateRule { Name = "Ежедневно" } });
        var facility = new FacilityModel();
        facility.ScheduleDayModels.Add(scheduleDay);
        return facility;
    }

    [Fact]
    public void PlannedPassesOfTwoDaysAreComparedWithRecordedOnes()
    {
        var facility = dailyRoute();
        var planned = new CreateBypassEvents().CreateEvents(new DateTime(2024, 5, 6), new DateTime(2024, 5, 7, 23, 59, 0), facility);
        // B is missed on the 6th, and C, on no plan, is passed.
        var passed = new List<EventWPFModel>
        {
            recorded("A", 6, 8, 5), recorded("C", 6, 9, 0), recorded("A", 7, 8, 3), recorded("B", 7, 8, 35)
        };
        // The report merges recorded visits and unmatched plans in time order. Matched A is
        // NoChange and carries its recorded time, 08:05. Missed B is DeleteSource and keeps its
        // planned time. C, recorded without a plan, is DeleteDestination.
        var report = new DiffCalculator(new EventsRangeAdapter(planned, passed), planned, passed).GetDiffReport();

        Assert.Equal(new[] { "6 08:00 A", "6 08:30 B", "7 08:00 A", "7 08:30 B" },
            planned.Select(it => it.RecTime.ToString("d HH:mm ", CultureInfo.InvariantCulture) + it.MarkId));
        Assert.Equal(new[] { "6 08:05 A NoChange", "6 08:30 B DeleteSource", "6 09:00 C DeleteDestination", "7 08:03 A NoChange", "7 08:35 B NoChange" },
            report.Select(it => it.RecTime.ToString("d HH:mm ", CultureInfo.InvariantCulture) + it.MarkId + " " + it.DiffStatus));
        // The last entry, B on the 7th, gets the planned end of its point: 08:00 + 2400 s = 08:40.
        Assert.Equal(new DateTime(2024, 5, 7, 8, 40, 0), report.Last().ScheduleActualEndTime);

        // The comparison window then pairs a visit left over with the missed plan of its mark: one
        // 9 minutes after the window's start is passed (OK), not on time.
        var late = recorded("B", 6, 8, 39);
        late.DiffStatus = DiffResultSpanStatus.DeleteDestination;
        // GetUninitializedObject makes the view model without running its constructor. The call
        // therefore works only while the method reads no field that the constructor sets.
        var afterCompare = typeof(CompareResultViewModel).GetMethod("afterCompareCalculation", BindingFlags.NonPublic | BindingFlags.Instance);
        // planned[1] is the missed B of the 6th, whose window is 08:30–08:40. The visit at 08:39
        // falls inside it, and the two collapse into one entry that keeps the visit's time.
        var shown = (DiffList<EventWPFModel>)afterCompare.Invoke(FormatterServices.GetUninitializedObject(typeof(CompareResultViewModel)),
            new object[] { new DiffList<EventWPFModel> { late, planned[1] } });
        Assert.Equal("6 08:39 B OK", shown.Select(it => it.RecTime.ToString("d HH:mm ", CultureInfo.InvariantCulture) + it.MarkId + " " + it.DiffStatus).Single());
    }

    [Fact]
    public void PlanRunsThroughTheCalendarDayOfItsEndAndStopsAtItsTime()
    {
        // From 10 Dec 23:50 to 11 Dec 08:20: the 11th is planned, but not its 08:30 point.
        var planned = new CreateBypassEvents().CreateEvents(new DateTime(2024, 12, 10, 23, 50, 0), new DateTime(2024, 12, 11, 8, 20, 0), dailyRoute());

        // The 10th's visits at 08:00 and 08:30 are planned although the range starts at 23:50, so
        // the start selects only the first calendar day. The end cuts by time: 08:00 falls before
        // 08:20, and 08:30 falls after it.
        Assert.Equal(new[] { "10 08:00 A", "10 08:30 B", "11 08:00 A" },
            planned.Select(it => it.RecTime.ToString("d HH:mm ", CultureInfo.InvariantCulture) + it.MarkId));
    }
}
