using System;
using System.Linq;
using DifferenceEngine;
using MSCompactDBModel;
using VoyageWPF.CompareCalculate;
using VoyageWPF.EventGeneration;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using Xunit;

namespace Tests
{
    public class CompareTests
    {
        [Fact]
        public void RecordedEventsAreComparedWithTheDayPlan()
        {
            // Every day from 08:00 one route: A 08:00-08:10, B 08:20-08:30, C 08:40-08:50.
            var facility = new Facility { Id = Guid.NewGuid(), Name = "Facility" };
            var rule = new RepeateRule { Id = Guid.NewGuid(), Name = RepeateRuleHelper.EveryDays };
            var day = new ScheduleDay { Id = Guid.NewGuid(), Name = "Day", StartFromInSeconds = 8 * 3600 };
            facility.ScheduleDay.Add(day);
            day.RepeateRule.Add(rule);
            day.ScheduleDayRepeateRule.Add(new ScheduleDayRepeateRule { Id = Guid.NewGuid(), RepateRuleId = rule.Id, RepeateRule = rule });
            var route = new Schedule { Id = Guid.NewGuid(), Name = "Route", DurationInSeconds = 3600 };
            foreach (var point in new[] { ("A", 0), ("B", 1200), ("C", 2400) })
                route.SchedulePoint.Add(new SchedulePoint { Id = Guid.NewGuid(), ScheduleId = route.Id, MarkId = point.Item1, PointName = "",
                    StartFromInSeconds = point.Item2, EndToInSeconds = point.Item2 + 600 });
            day.ScheduleInScheduleDay.Add(new ScheduleInScheduleDay { Id = Guid.NewGuid(), StartFromInSeconds = 0, Schedule = route });
            var facilityModel = ModelMapper.FacilityModelToModel(facility);

            // Recorded: A and C in their windows, B missed, A once more outside any window.
            var date = new DateTime(2025, 3, 10);
            var recorded = new DiffList<EventWPFModel>(new[] { ("A", 8, 5), ("C", 8, 45), ("A", 9, 30) }
                .Select(it => new EventWPFModel { MarkId = it.Item1, RecTime = date.AddHours(it.Item2).AddMinutes(it.Item3) }));

            // As CompareResultViewModel does: the plan from 10 minutes before the first recorded event.
            var planned = new CreateBypassEvents().CreateEvents(recorded.First().RecTime.AddMinutes(-10), recorded.Last().RecTime, facilityModel);
            var report = new DiffCalculator(new EventsRangeAdapter(planned, recorded), planned, recorded).GetDiffReport();

            Assert.Equal(new[]
            {
                "A 08:05 NoChange 08:00 - 08:10", "B 08:20 DeleteSource 08:20 - 08:30",
                "C 08:45 NoChange 08:40 - 08:50", "A 09:30 DeleteDestination "
            }, report.Select(it => $"{it.MarkId} {it.RecTime:HH:mm} {it.DiffStatus} {it.CrossingTime}"));
        }
    }
}
