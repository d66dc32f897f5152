/*
 * Picks the schedule-day model that applies on a given date by walking each model's selected
 * repeat rules in order. The first model with a matching rule is returned, so model order in
 * scheduleDays decides ties, and null means none applies. A rule matches by its name: the daily
 * name always matches, two names match by weekday flags, and two match by a list of dates compared
 * on day and month.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MSCompactDBModel;
using VoyageWPF.Model;

namespace VoyageWPF.Statistics
{
    static class ScheduleDayHelper
    {
        public static ScheduleDayModel GetActualScheduleModel(IEnumerable<ScheduleDayModel> scheduleDays, 
            DateTime actualDate)
        {
            foreach(var model in scheduleDays)
            {
                foreach(var repeateRule in model.SelectedRepeateRules)
                {
                    // A rule whose name is none of the case strings matches nothing, and the loop
                    // moves on to the next rule.
                    switch (repeateRule.RepeateRule.Name)
                    {
                        case "Ежедневно":
                            // Returns without looking at actualDate, so a model with this rule
                            // applies on every date.
                            return model;
                        case "Выходные дни":
                        // For both names only the weekday flags decide: a Saturday date matches
                        // whenever IsSaturday is set, whatever the rule's name.
                        case "Рабочие дни":
                            if (repeateRule.RepeateRule.IsMonday)
                            {
                                if (actualDate.DayOfWeek == DayOfWeek.Monday)
                                    return model;
                            }

                            if (repeateRule.RepeateRule.IsTuesday && actualDate.DayOfWeek == DayOfWeek.Tuesday)
                                return model;

                            if (repeateRule.RepeateRule.IsWednesday && actualDate.DayOfWeek == DayOfWeek.Wednesday)
                                return model;

                            if (repeateRule.RepeateRule.IsThursday && actualDate.DayOfWeek == DayOfWeek.Thursday)
                                return model;

                            if (repeateRule.RepeateRule.IsFriday && actualDate.DayOfWeek == DayOfWeek.Friday)
                                return model;

                            if (repeateRule.RepeateRule.IsSaturday && actualDate.DayOfWeek == DayOfWeek.Saturday)
                                return model;

                            if (repeateRule.RepeateRule.IsSunday && actualDate.DayOfWeek == DayOfWeek.Sunday)
                                return model;
                            // Leaves only the switch; the next rule of the same model is still
                            // checked.
                            break;
                        case "Праздничные дни":
                        case "Фиксированный список":
                        {
                            var dates = repeateRule.RepeateRule.DateRecord.Select(it => it.Date);
                            // Both sides are formatted without the year, so a record for 1 May of
                            // any year matches any 1 May.
                            if(dates.Any(it => it.ToString("0:dd MM") == actualDate.ToString("0:dd MM")))
                                return model;
                            break;
                        }
                    }
                }
            }

            // Reached when no rule of any model matches, including when scheduleDays is empty.
            return null;
        }
    }
}
