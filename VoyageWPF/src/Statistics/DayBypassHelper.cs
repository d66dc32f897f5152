/*
 * Builds the ordered list of bypass records for a schedule day and splits it at the 24-hour mark.
 * getDayBypassRecords first writes absolute second offsets into the day's shifts and schedules. It
 * then turns every schedule point and every standalone day point into a record and sorts the
 * records by CrossingTime. GetOneDayDayBypassRecords keeps records whose CrossTime is under 24
 * hours, and GetNextDayBypassRecords keeps the rest with their days part dropped. Each public call
 * rebuilds the records from the model and writes the TimeShift values again.
 */
using System.Collections.Generic;
using System.Linq;
using VoyageWPF.Model;

namespace VoyageWPF.Statistics
{
	internal static class DayBypassHelper
	{
		public static List<DayBypassRecordModel> GetOneDayDayBypassRecords(ScheduleDayModel scheduleDayModel)
		{
			// A null day gives an empty list here, while getDayBypassRecords would return null.
			if (scheduleDayModel == null)
				return new List<DayBypassRecordModel>();

			// Example: a CrossTime of 23:59:59 stays here, while one of exactly 24:00:00 goes to
			// GetNextDayBypassRecords instead.
			return getDayBypassRecords(scheduleDayModel).Where(a => a.CrossTime < new System.TimeSpan(24, 0, 0)).ToList();
		}
		private static List<DayBypassRecordModel> getDayBypassRecords(ScheduleDayModel scheduleDayModel)
		{
			if (scheduleDayModel == null)
				return null;

			foreach(var shift in scheduleDayModel.ShiftInScheduleDayModels)
			{
				// Example: a shift start of 3600 with a day start of 28800 gives TimeShift 32400,
				// that is 09:00.
				if(scheduleDayModel.StartFromInSeconds.HasValue)
					shift.ShiftModel.TimeShift = shift.StartFromInSeconds + scheduleDayModel.StartFromInSeconds.Value;
				else
				{
					shift.ShiftModel.TimeShift = shift.StartFromInSeconds;
				}
			}
			var scheduleModelsInScheduleDay = getScheduleModelsInScheduleDay(scheduleDayModel).ToList();

			var records = new List<DayBypassRecordModel>();

			for(int j = 0; j < scheduleModelsInScheduleDay.Count; j++)
			{
				var schedule = scheduleModelsInScheduleDay[j];
				var scheduleModel = scheduleModelsInScheduleDay[j].ScheduleModel;

				// This is where this schedule's records begin in the shared list; the range taken
				// below starts here.
				var startIndex = records.Count;

				for (int i = 0; i < scheduleModel.SchedulePoints.Count; i++)
				{
					var scheduleModelPoint = scheduleModel.SchedulePoints[i];

					// A point with equal start and end takes the schedule's start as CrossTime and
					// the schedule's end (offset plus Duration) as EndCrossTime, and is flagged
					// IsNotTakeOrder. Its RealCrossTime still uses the point's own start plus the
					// offset.
					if (scheduleModelPoint.StartTime == scheduleModelPoint.EndTime)
					{
						records.Add(new DayBypassRecordModel()
						{
							RealCrossTime = new System.TimeSpan(0, 0, (int)scheduleModelPoint.StartTime + (int)schedule.TimeShift),
							CrossTime = new System.TimeSpan(0, 0, (int)schedule.TimeShift),
							EndCrossTime = new System.TimeSpan(0, 0, (int)schedule.TimeShift) + scheduleModel.Duration,
							MarkId = scheduleModelPoint.MarkId,
							PointName = scheduleModelPoint.MarkDescription,
							ScheduleIndex = j,
							IsNotTakeOrder = true,
							ScheduleName = scheduleModel.Name
						});
					}
					else
					{
						records.Add(new DayBypassRecordModel()
						{
							RealCrossTime = new System.TimeSpan(0, 0, (int)scheduleModelPoint.StartTime + (int)schedule.TimeShift),
							CrossTime = new System.TimeSpan(0, 0, (int)scheduleModelPoint.StartTime + (int)schedule.TimeShift),
							EndCrossTime = new System.TimeSpan(0, 0, (int)scheduleModelPoint.EndTime + (int)schedule.TimeShift),
							MarkId = scheduleModelPoint.MarkId,
							PointName = scheduleModelPoint.MarkDescription,
							ScheduleIndex = j,
							ScheduleName = scheduleModel.Name
						});
					}
				}

				if (startIndex >= 0)
				{
					// The range holds exactly one record for each point of this schedule. If the
					// latest one by RealCrossTime is a flagged point, its RealCrossTime moves to
					// the schedule end; for example, offset 32400 with a Duration of 2 hours gives
					// 11:00.
					var list = records.GetRange(startIndex, scheduleModel.SchedulePoints.Count).OrderBy(it => it.RealCrossTime).ToList();
					var last = list.LastOrDefault();
					if(last != null && last.IsNotTakeOrder)
					{
						last.RealCrossTime = last.EndCrossTime;
					}
				}
			}

			// Standalone day points are appended after all schedule records and are sorted
			// together with them.
			records.AddRange(getPointInScheduleDay(scheduleDayModel));

			return records.OrderBy(it => it.CrossingTime).ToList();
		}
		public static List<DayBypassRecordModel> GetNextDayBypassRecords(ScheduleDayModel scheduleDayModel)
		{
			if (scheduleDayModel == null)
				return new List<DayBypassRecordModel>();

			var list = getDayBypassRecords(scheduleDayModel);
			list = list.Where(it => it.CrossTime >= new System.TimeSpan(24, 0, 0)).ToList();
			// Days and milliseconds are dropped from both times, so a CrossTime of 1.02:30:00
			// becomes 02:30:00; RealCrossTime keeps its full value.
			foreach(var it in list)
			{
				it.CrossTime = new System.TimeSpan(0, it.CrossTime.Hours, it.CrossTime.Minutes, it.CrossTime.Seconds);
				it.EndCrossTime = new System.TimeSpan(0, it.EndCrossTime.Hours, it.EndCrossTime.Minutes, it.EndCrossTime.Seconds);
			}

			return list.ToList();
		}

		private static IEnumerable<ScheduleInScheduleDayModel> getScheduleModelsInScheduleDay(ScheduleDayModel scheduleDayModel)
		{
			foreach(var schedule in scheduleDayModel.ScheduleInScheduleDayModels)
			{
				// A day without a start begins at midnight, as in the shift loop above.
				schedule.TimeShift = schedule.StartFromInSeconds + (scheduleDayModel.StartFromInSeconds ?? 0);
			}

			// The same collection is returned with TimeShift filled in, so the caller reads the
			// offsets from these objects. Example: a schedule start of 1800 with a day start of
			// 28800 gives 30600, that is 08:30.
			return scheduleDayModel.ScheduleInScheduleDayModels;
		}

		/// <summary>
		/// Here ScheduleIndex holds the point's position in PointInScheduleDayModels, and
		/// IsNotTakeOrder and ScheduleName are left unset.
		/// </summary>
		private static IEnumerable<DayBypassRecordModel> getPointInScheduleDay(ScheduleDayModel scheduleDayModel)
		{
			var points = scheduleDayModel.PointInScheduleDayModels;
			var records = new List<DayBypassRecordModel>();
			// A day without a start begins at midnight.
			var dayStart = (int)(scheduleDayModel.StartFromInSeconds ?? 0);

			for (int i = 0; i < points.Count; i++)
			{
				var point = points[i];

				// An equal start and end gets the day start offset too, as the else branch does.
				if(point.StartTime == point.EndTime)
				{
					records.Add(new DayBypassRecordModel()
					{
						RealCrossTime = new System.TimeSpan(0, 0, (int)point.StartTime + dayStart),
						CrossTime = new System.TimeSpan(0, 0, (int)point.StartTime + dayStart),
						EndCrossTime = new System.TimeSpan(0, 0, (int)point.EndTime + dayStart),
						MarkId = point.MarkId,
						PointName = point.MarkDescription,
						ScheduleIndex = i,
					});
				}
				else
				{
					records.Add(new DayBypassRecordModel()
					{
						RealCrossTime = new System.TimeSpan(0, 0, (int)point.StartTime + dayStart),
						CrossTime = new System.TimeSpan(0, 0, (int)point.StartTime + dayStart),
						EndCrossTime = new System.TimeSpan(0, 0, (int)point.EndTime + dayStart),
						MarkId = point.MarkId,
						PointName = point.MarkDescription,
						ScheduleIndex = i,
					});
				}
			}

			return records;
		}
	}
}
