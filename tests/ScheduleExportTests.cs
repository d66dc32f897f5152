using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MSCompactDBModel;
using NPOI.HSSF.UserModel;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.ViewModel;
using Xunit;

namespace Tests
{
    public class ScheduleExportTests
    {
        private static Schedule Route(string name, params (string markId, long start, long end)[] points)
        {
            var schedule = new Schedule { Id = Guid.NewGuid(), Name = name, DurationInSeconds = 3600 };
            foreach (var point in points)
                schedule.SchedulePoint.Add(new SchedulePoint { Id = Guid.NewGuid(), ScheduleId = schedule.Id, MarkId = point.markId, PointName = "",
                    StartFromInSeconds = point.start, EndToInSeconds = point.end });
            return schedule;
        }

        [Fact]
        public void DayPassByListIsExportedToXls()
        {
            var names = MarkDescriptionDictionaryViewModel.Instance.Points;
            names.Add(new PointDictionary { Id = Guid.NewGuid(), MarkId = "X-GATE", PointName = "Gate" });
            names.Add(new PointDictionary { Id = Guid.NewGuid(), MarkId = "X-BOILER", PointName = "Boiler" });
            names.Add(new PointDictionary { Id = Guid.NewGuid(), MarkId = "X-ROOF", PointName = "Roof" });

            var facility = new Facility { Id = Guid.NewGuid(), Name = "Facility" };
            var rule = new RepeateRule { Id = Guid.NewGuid(), Name = RepeateRuleHelper.ListDays };
            rule.DateRecord.Add(new DateRecord { Id = Guid.NewGuid(), Date = new DateTime(2025, 3, 8) });
            // The day starts at 08:00; its two routes start at 08:00 and at 12:00.
            var day = new ScheduleDay { Id = Guid.NewGuid(), Name = "Day", StartFromInSeconds = 8 * 3600 };
            facility.ScheduleDay.Add(day);
            day.RepeateRule.Add(rule);
            day.ScheduleDayRepeateRule.Add(new ScheduleDayRepeateRule { Id = Guid.NewGuid(), RepateRuleId = rule.Id, RepeateRule = rule });
            day.ScheduleInScheduleDay.Add(new ScheduleInScheduleDay { Id = Guid.NewGuid(), StartFromInSeconds = 0,
                Schedule = Route("Morning", ("X-GATE", 0, 600), ("X-BOILER", 1200, 1800)) });
            day.ScheduleInScheduleDay.Add(new ScheduleInScheduleDay { Id = Guid.NewGuid(), StartFromInSeconds = 4 * 3600,
                Schedule = Route("Noon", ("X-ROOF", 600, 1200)) });
            var dayModel = ModelMapper.FacilityToModel(facility).ScheduleDayModels.Single();

            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            ExcelHelper.CreateExcelFromScheduleDayList(new List<ScheduleDayModel> { dayModel }, "Расписание", file,
                ExtendedGrid.Classes.ExcelTableStyle.Blue, false);
            HSSFWorkbook workbook;
            using (var stream = File.OpenRead(file))
                workbook = new HSSFWorkbook(stream);
            File.Delete(file);

            var sheet = workbook.GetSheetAt(0);
            var rows = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(it => it != null)
                .Select(it => string.Join(" | ", it.Cells.Select(cell => cell.StringCellValue))).ToList();
            Assert.Equal(new[]
            {
                RepeateRuleHelper.ListDays, "Список дат для данного расписания", new DateTime(2025, 3, 8).ToShortDateString(),
                "Время посещения точки | Описание точки",
                "08:00 - 08:10 | Gate", "08:20 - 08:30 | Boiler", "12:10 - 12:20 | Roof"
            }, rows);
        }
    }
}
