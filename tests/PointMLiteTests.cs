using System;
using System.Linq;
using MSCompactDBModel;
using VoyageWPF.Common.Converters;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.ViewModel;
using Xunit;

namespace Tests
{
    public class PointMLiteTests
    {
        [Fact]
        public void FileEventsAreExportedToLiteXlsByDay()
        {
            // The dictionary is a shared instance. Gate gives L-GATE a description, while L-2 has
            // none, so its description column stays empty.
            MarkDescriptionDictionaryViewModel.Instance.Points.Add(new PointDictionary { Id = Guid.NewGuid(), MarkId = "L-GATE", PointName = "Gate" });
            var day = new DateTime(2025, 3, 2);
            var file = new FileInfoModel();
            file.EventModels.Add(new EventWPFModel { MarkId = "L-GATE", RecTime = day.AddHours(9.5) });
            file.EventModels.Add(new EventWPFModel { MarkId = "L-GATE", RecTime = day.AddMonths(1).AddHours(10) });
            file.NewEventModels.Add(new EventWPFModel { MarkId = "L-2", RecTime = day.AddHours(8.25) });

            // As PointMLite's export: the file's events by time, to .xls.
            var rows = ReportTests.XlsRows(path => ExcelHelper.CreateEventsLiteReport(path, file.AllEvents.OrderBy(it => it.RecTime).ToList(), false));
            // A date row opens each day, followed by "time | description | mark" rows. 9.5 h gives
            // 09:30:00.
            Assert.Equal(new[]
            {
                "Время прохождения точки | Описание точки | Идентификатор",
                day.ToString("dd MMM yyyy"), "08:15:00 |  | L-2", "09:30:00 | Gate | L-GATE",
                day.AddMonths(1).ToString("dd MMM yyyy"), "10:00:00 | Gate | L-GATE"
            }, rows);
        }

        [Fact]
        public void EventsAreGroupedByRelativeDateOrFacilityName()
        {
            // MainView groups its events by RelativeDateValueConverter, which hands on to RelativeDate.
            var earlier = DateTime.Today.AddDays(-3).AddHours(14);
            // Today gives "Сегодня", a minute before today gives "Вчера", three days back gives
            // the date as dd.MM.yyyy, and a string such as a facility name is returned unchanged.
            Assert.Equal("Сегодня", RelativeDate.GetGroupName(DateTime.Today.AddHours(7)));
            Assert.Equal("Вчера", RelativeDate.GetGroupName(DateTime.Today.AddMinutes(-1)));
            Assert.Equal(earlier.ToString("dd.MM.yyyy"), RelativeDate.GetGroupName(earlier));
            Assert.Equal("Пост 1", RelativeDate.GetGroupName("Пост 1"));
        }
    }
}
