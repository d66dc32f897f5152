using System;
using System.Linq;
using MSCompactDBModel;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.Statistics;
using Xunit;

namespace Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Points are (markId, start, end) in seconds from the route's start.
        /// </summary>
        private static Schedule Route(string name, long durationInSeconds, params (string markId, long start, long end)[] points)
        {
            var schedule = new Schedule { Id = Guid.NewGuid(), Name = name, DurationInSeconds = durationInSeconds };
            foreach (var point in points)
                schedule.SchedulePoint.Add(new SchedulePoint { Id = Guid.NewGuid(), ScheduleId = schedule.Id, MarkId = point.markId, PointName = "",
                    StartFromInSeconds = point.start, EndToInSeconds = point.end });
            return schedule;
        }

        /// <summary>
        /// Each day starts at 08:00. Every rule is added to the day directly and also through a
        /// link row.
        /// </summary>
        private static ScheduleDay Day(Facility facility, string name, params RepeateRule[] selectedRules)
        {
            var day = new ScheduleDay { Id = Guid.NewGuid(), Name = name, StartFromInSeconds = 8 * 3600 };
            facility.ScheduleDay.Add(day);
            foreach (var rule in selectedRules)
            {
                day.RepeateRule.Add(rule);
                day.ScheduleDayRepeateRule.Add(new ScheduleDayRepeateRule { Id = Guid.NewGuid(), RepateRuleId = rule.Id, RepeateRule = rule });
            }
            return day;
        }

        [Fact]
        public void DayPassByListSplitsAtMidnight()
        {
            var facility = new Facility { Id = Guid.NewGuid(), Name = "Facility" };
            var day = Day(facility, "Day");
            // The day starts at 08:00: the first route at 09:00, the second at 23:00 runs past midnight.
            day.ScheduleInScheduleDay.Add(new ScheduleInScheduleDay { Id = Guid.NewGuid(), StartFromInSeconds = 3600,
                Schedule = Route("First", 3600, ("A", 0, 600), ("B", 1200, 1800)) });
            // 15 h after 08:00 is 23:00. C (600 s) stays today at 23:10, while D (5400 s) lands at
            // 00:30 on the next day.
            day.ScheduleInScheduleDay.Add(new ScheduleInScheduleDay { Id = Guid.NewGuid(), StartFromInSeconds = 15 * 3600,
                Schedule = Route("Second", 7200, ("C", 600, 1200), ("D", 5400, 6000)) });
            // E: 10 h after 08:00 gives 18:00 to 18:10. F: 3 h gives 11:00, a window of zero
            // length.
            day.PointInScheduleDay.Add(new PointInScheduleDay { Id = Guid.NewGuid(), MarkId = "E", StartFromInSeconds = 10 * 3600, EndToInSeconds = 10 * 3600 + 600 });
            day.PointInScheduleDay.Add(new PointInScheduleDay { Id = Guid.NewGuid(), MarkId = "F", StartFromInSeconds = 3 * 3600, EndToInSeconds = 3 * 3600 });

            var dayModel = ModelMapper.FacilityToModel(facility).ScheduleDayModels.Single();
            var today = DayBypassHelper.GetOneDayDayBypassRecords(dayModel);
            var nextDay = DayBypassHelper.GetNextDayBypassRecords(dayModel);

            // Records are ordered by time, not by kind: F at 11:00 comes before E at 18:00
            // although it was added later.
            Assert.Equal(new[] { "A", "B", "F", "E", "C" }, today.Select(it => it.MarkId));
            Assert.Equal(new[] { "09:00 - 09:10", "09:20 - 09:30", "11:00 - 11:00", "18:00 - 18:10", "23:10 - 23:20" }, today.Select(it => it.CrossingTime));
            Assert.Equal(new TimeSpan(18, 0, 0), today[3].RealCrossTime);
            var afterMidnight = Assert.Single(nextDay);
            Assert.Equal("D", afterMidnight.MarkId);
            Assert.Equal("Second", afterMidnight.ScheduleName);
            Assert.Equal(new TimeSpan(0, 30, 0), afterMidnight.CrossTime);
            Assert.Equal(new TimeSpan(0, 40, 0), afterMidnight.EndCrossTime);
            // A day without a start begins at midnight.
            dayModel.StartFromInSeconds = null;
            // With a midnight start, the first route's A falls at 00:00 + 1 h.
            Assert.Equal("01:00 - 01:10", DayBypassHelper.GetOneDayDayBypassRecords(dayModel).First().CrossingTime);
        }

        [Fact]
        public void ScheduleDayIsChosenByRepeatRulesAndListedDates()
        {
            var facility = new Facility { Id = Guid.NewGuid(), Name = "Facility" };
            var holidays = new RepeateRule { Id = Guid.NewGuid(), Name = RepeateRuleHelper.Holidays };
            holidays.DateRecord.Add(new DateRecord { Id = Guid.NewGuid(), Date = new DateTime(2020, 1, 7) });
            var workDays = new RepeateRule { Id = Guid.NewGuid(), Name = RepeateRuleHelper.WorkDays,
                IsMonday = true, IsTuesday = true, IsWednesday = true, IsThursday = true, IsFriday = true };
            Day(facility, "Holiday", holidays);
            Day(facility, "Working", workDays);
            var days = ModelMapper.FacilityToModel(facility).ScheduleDayModels;

            // 7 January 2025 is a Tuesday, but listed as a holiday (in any year); the holiday day comes first.
            Assert.Equal("Holiday", ScheduleDayHelper.GetActualScheduleModel(days, new DateTime(2025, 1, 7)).Name);
            // 8 January 2025 is a Wednesday and is not listed, so the working day applies.
            Assert.Equal("Working", ScheduleDayHelper.GetActualScheduleModel(days, new DateTime(2025, 1, 8)).Name);
            // 11 January 2025 is a Saturday: no rule matches, so no day is chosen.
            Assert.Null(ScheduleDayHelper.GetActualScheduleModel(days, new DateTime(2025, 1, 11)));
        }

        [Fact]
        public void SavingRepeatRuleStateLinksTheRuleOnce()
        {
            var day = new ScheduleDayModel { Name = "Day", Facility = new FacilityModel() };
            var rule = RepeateRuleModel.GetDefaultItems(day.Id).Single(it => it.Name == RepeateRuleHelper.ListDays);

            // The link is made first; the rest goes through the repositories to the database store
            // (SQL CE), which cannot run here: with no database open each call stops there.
            Assert.Throws<NullReferenceException>(() => RepeateRuleHelper.saveRepeateRuleState(day, rule, new DateRecord[0]));
            // A second call must not add another link; the single link is checked below.
            Assert.Throws<NullReferenceException>(() => RepeateRuleHelper.saveRepeateRuleState(day, rule, new DateRecord[0]));

            var link = Assert.Single(day.SelectedRepeateRules);
            Assert.Equal(rule.Id, link.RepateRuleId);
            Assert.Equal(day.Id, link.ScheduleDayId);
        }
    }
}
