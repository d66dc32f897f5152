/*
 * Links a schedule day to a repeat rule and stores that rule's dates. saveRepeateRuleState adds
 * the link if it is missing, saves the day and stamps every given date record with the rule id. It
 * then deletes or replaces records, depending on which name constant the rule's Name equals.
 */
using Model.Repository.Implementation;
using System.Collections.Generic;
using System.Linq;
using VoyageWPF.DB;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;

namespace VoyageWPF.Helper
{
	internal static class RepeateRuleHelper
	{
		/// <summary>
		/// These are matched exactly against RepeateRuleModel.Name, so the stored rule names must
		/// use this same text.
		/// </summary>
		public const string EveryDays     = "Ежедневно";
		public const string WorkDays      = "Рабочие дни";
		public const string WeekEndDays   = "Выходные дни";
		public const string ListDays      = "Фиксированный список";
		public const string Holidays      = "Праздничные дни";

		#region Методы

		public static void saveRepeateRuleState(ScheduleDayModel scheduleDayModel, RepeateRuleModel repeateRuleModel, IEnumerable<MSCompactDBModel.DateRecord> dateRecords)
		{
			// The link is added only when no selected rule already has this id, so saving the same
			// rule repeatedly keeps a single link.
			if (scheduleDayModel.SelectedRepeateRules.All(it => it.RepateRuleId != repeateRuleModel.Id))
			{
				scheduleDayModel.SelectedRepeateRules.Add(new MSCompactDBModel.ScheduleDayRepeateRule()
				{
					Id = System.Guid.NewGuid(),
					ScheduleDayId = scheduleDayModel.Id,
					RepateRuleId = repeateRuleModel.Id,
				});
			}

			var scheduleDayRepo = new ScheduleDayRepository(DBManager.VoyageEntities);
			var scheduleDayRepsRepo = new ScheduleDayRepeateRuleRepository(DBManager.VoyageEntities);

			// The day is saved before any date work, so it is saved even when the rule name
			// matches no case.
			scheduleDayRepo.Save(ModelMapper.ScheduleDayModelToEntity(scheduleDayModel));
			foreach (var it in dateRecords)
			{
				it.RepeateRuleId = repeateRuleModel.Id;
			}
			// For the fixed-list and holiday rules, all stored dates are replaced by the given ones. Every-day,
			// work-day and weekend rules delete the given dates instead. Any other name leaves the
			// date records unsaved.
			switch (repeateRuleModel.Name)
			{
				case EveryDays:
				case WorkDays:
				case WeekEndDays:
					{
						var repo = new DateRecordRepository(DBManager.VoyageEntities);
						foreach (var it in dateRecords)
						{
							repo.Delete(it);
						}
					}
					break;
                case ListDays:
                case Holidays:
                    {
                        var repo = new DateRecordRepository(DBManager.VoyageEntities);
                        // Clearing the rule's stored dates first makes the given records the
                        // complete new set; an empty input leaves the rule with no dates.
                        repo.DeleteAllByRepeateRule(repeateRuleModel.Id);
                        foreach (var it in dateRecords)
                        {
                            repo.Save(it);
                        }
                    }
                    break;
				default:
					return;
				
			}
		}

		#endregion
	}
}
