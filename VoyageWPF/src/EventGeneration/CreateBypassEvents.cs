using System;
using System.Collections.Generic;
using System.Linq;
using VoyageWPF.Common.Extentions;
using VoyageWPF.Model;
using VoyageWPF.Statistics;
using DifferenceEngine;

namespace VoyageWPF.EventGeneration
{
    /// <summary>
    /// Класс, создающий пропуска согласно настройкам
    /// </summary>
    class CreateBypassEvents
    {
        /// <summary>
        /// Методо создающий пропуска акта приема из настройки графика (расписания)
        /// </summary>
        /// <param name="startDate">Начальная дата генерации</param>
        /// <param name="endDate">Конечная дата генерации</param>
        /// <param name="facilityModel">Объект из которого брать расписания</param>
        /// <returns></returns>
        public DiffList<EventWPFModel> CreateEvents(DateTime startDate, DateTime endDate, FacilityModel facilityModel)
        {
            // Calendar days from startDate's to endDate's, both ends counted whatever their times
            // of day: 10 Dec 23:50 to 11 Dec 10:00 gives 2 days; an endDate on a day before
            // startDate's gives no days and an empty list.
            int DaysRange = (endDate.Date - startDate.Date).Days + 1; //Кол-во дней
            List<ScheduleDayModel> scheduleDayModel = facilityModel.ScheduleDayModels; //Получаем список доступных обьектов для одного объекта учета
            List<DayBypassRecordModel> records = new List<DayBypassRecordModel>();
            for (int i = 0; i < DaysRange; i++)
            {
                DateTime cycleDate = startDate.Date.AddDays(i); // текущий день
                // The records of the schedule in force on cycleDate; the same schedule lookup is
                // repeated for the overnight records on the next line.
                List<DayBypassRecordModel> tempRecords = DayBypassHelper.GetOneDayDayBypassRecords(ScheduleDayHelper.GetActualScheduleModel(scheduleDayModel, cycleDate)).ToList<DayBypassRecordModel>();

                List<DayBypassRecordModel> nextDayRecords = DayBypassHelper.GetNextDayBypassRecords(ScheduleDayHelper.GetActualScheduleModel(scheduleDayModel, cycleDate));


                // Null means the schedule has no records that run past midnight; only then are the
                // two lists merged and re-sorted by CrossingTime.
                if (nextDayRecords != null) // Создание пропусков из смещенного дня (Ночной график)
                {
                    tempRecords.AddRange(nextDayRecords);
                    tempRecords = tempRecords.OrderBy(it => it.CrossingTime).ToList<DayBypassRecordModel>();
                }

                //Устанавливаем дату для пропусков

                tempRecords.ForEach(it => it.Date = cycleDate);

                //Ищем записи пропусков которые принадлежат текущему дню
                // Each record carries the date of the day being built, so a window that starts
                // after endDate is left out.
                records.AddRange(tempRecords.Where(it => (new DateTime(it.Date.Ticks) + it.CrossTime <= endDate)).ToList());  //Сохранем все выбранные пропуска для соотвествующего кол-ва дней

            }

            List<EventWPFModel> EventWPFModelList = new List<EventWPFModel>();
            foreach (var it in records)
            {
                // All three times are built from the midnight of the record's Date, so RecTime
                // carries only the time-of-day part of RealCrossTime.
                EventWPFModelList.Add(new EventWPFModel
                {
                    IsNew = true,
                    RecTime = new DateTime(it.Date.Year, it.Date.Month, it.Date.Day) + it.RealCrossTime.GetDayTimeSpan(),
                    MarkId = it.MarkId,
                    ScheduleActualStartTime = new DateTime(it.Date.Year, it.Date.Month, it.Date.Day) + it.CrossTime,
                    ScheduleActualEndTime = new DateTime(it.Date.Year, it.Date.Month, it.Date.Day) + it.EndCrossTime,
                    ScheduleIndex = it.ScheduleIndex
                });
            }
            //Перенос на следующий день 
            foreach (EventWPFModel it in EventWPFModelList)
            {
                // A pass whose RecTime is earlier than its window start, such as RecTime 01:30
                // against a 23:00 start on the same date, belongs to a window that began the
                // evening before, so the window is moved back one day: 23:00 the previous day to
                // the end time minus one day.
                if (it.RecTime < (it.ScheduleActualStartTime))
                {
                    it.ScheduleActualStartTime = it.ScheduleActualStartTime.Value.AddDays(-1);
                    it.ScheduleActualEndTime = it.ScheduleActualEndTime.Value.AddDays(-1);
                }
            }


            // The result is ordered by RecTime, so passes from different days and overnight
            // windows come out in time order.
            return new DiffList<EventWPFModel>(EventWPFModelList.OrderBy(it => it.RecTime));
        }

        /// <summary>
        /// Метод возвращающий список Mark Id использющихся в соотвествущем расписании
        /// </summary>
        /// <param name="facilityModel"></param>
        /// <returns></returns>
        public List<string> GetDistinctMarkIdUsingInFacility(FacilityModel facilityModel)
        {
            List<ScheduleDayModel> scheduleDayModel = facilityModel.ScheduleDayModels; //Получаем список доступных обьектов для одного объекта учета
            List<string> markIds = new List<string>();
            //Собираем все не повторяющиеся точки

            foreach (ScheduleDayModel it in scheduleDayModel)
            {
                // Every schedule of every schedule day is collected, whether or not it is in force
                // on any given date.
                List<ScheduleInScheduleDayModel> scheduleInScheduleDayModels = it.ScheduleInScheduleDayModels;
                foreach (ScheduleInScheduleDayModel item in scheduleInScheduleDayModels)
                {
                    markIds.AddRange(item.ScheduleModel.SchedulePoints.Select(point => point.MarkId));
                    
                }
                
            }
            //Выбираем уникальные
            // Each Mark Id appears once, taken as the first item of its group.
            return markIds.GroupBy(p => new GroupKey<string>(p))
            .Select(mygroup => mygroup.First())
                   .ToList();
        }

        /// <summary>
        /// Метод перемешивающий пропуска пропусска
        /// </summary>
        /// <param name="events">Список пропусков для перемешивания</param>
        /// <param name="mixCount">Кол-во перемешиваний</param>
        /// <returns>Перемешанный список пропусков</returns>
        public List<EventWPFModel> MixEvents(List<EventWPFModel> events, int mixCount)
        {
            // The list is returned ordered by RecTime; mixCount does not affect the result.
            return new List<EventWPFModel>(events.OrderBy(it => it.RecTime));
        }

        /// <summary>
        /// Метод додавляющий случайное кол-во минут в диапазоне 40-50 минут к случайыным выбранным пропускам
        /// </summary>
        /// <param name="events">Список из которого выбираем пропуска</param>
        /// <param name="randCount">Кол-во сдвигов</param>
        /// <returns></returns>
        List<EventWPFModel> AddRandomTimeSpan(List<EventWPFModel> events, int randCount)
        {
            Random rand = new Random();
            for (int i = 0; i < randCount && events.Count > 0; i++)
                events[rand.Next(0, events.Count)].RecTime += new TimeSpan(0, 0, rand.Next(40, 50), 0);
            return events;
        }


        void DeleteRandomRecord(List<EventWPFModel> records, int deleteCount)
        {
            // Asking to delete more records than the list holds stops with an exception before
            // anything is removed.
            if (deleteCount > records.Count) { throw new Exception("Нельзя удалить больше чем есть"); } // Проверяем нет ли логических ошибок

            Random rand = new Random();

            for (int i = 0; i < deleteCount; i++)
            {
                records.RemoveAt(rand.Next(0, records.Count));
            }
        }


        void AddNewPointsToRandomPos(List<EventWPFModel> records, int addCount)
        {
            Random rand = new Random();

            for (int i = 0; i < addCount; i++)
            {
                EventWPFModel randomRecord = records[rand.Next(0, records.Count)];
                EventWPFModel rangebleRecord = records[rand.Next(1, records.Count)];

                // The new pass copies only the MarkId and a time 10 to 59 minutes after the chosen
                // record, and it is inserted in front of that record.
                records.Insert(records.IndexOf(rangebleRecord), new EventWPFModel() { MarkId = randomRecord.MarkId, RecTime = rangebleRecord.RecTime.Add(new TimeSpan(0, 0, rand.Next(10, 60), 0)) });
            }

        }

        void MixRecords(List<EventWPFModel> records, int mixCount)
        {
            Random rand = new Random();

            for (int i = 0; i < mixCount; i++)
            {
                EventWPFModel recordToInsert = records[rand.Next(0, records.Count)];

                records.Remove(recordToInsert);

                records.Insert(rand.Next(0, records.Count + 1), recordToInsert);
            }
        }
    }
}
