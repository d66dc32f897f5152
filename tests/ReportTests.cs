using System;
using System.IO;
using System.Linq;
using DifferenceEngine;
using MSCompactDBModel;
using NPOI.HSSF.UserModel;
using PdfSharp.Pdf.IO;
using VoyageWPF.Helper;
using VoyageWPF.Model;
using VoyageWPF.ViewModel;
using Xunit;

namespace Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Writes a report through export to a temporary .xls and gives its sheet's rows, cells
        /// joined by " | ", blank rows left out.
        /// </summary>
        internal static string[] XlsRows(Action<string> export)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            export(file);
            HSSFWorkbook workbook;
            using (var stream = File.OpenRead(file))
                workbook = new HSSFWorkbook(stream);
            File.Delete(file);

            var sheet = workbook.GetSheet("Отчет");
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(row => row != null)
                .Select(row => string.Join(" | ", row.Cells.Select(cell => cell.StringCellValue))).ToArray();
        }

        [Fact]
        public void ComparedEventsAreExportedToXls()
        {
            MarkDescriptionDictionaryViewModel.Instance.Points.Add(new PointDictionary { Id = Guid.NewGuid(), MarkId = "R-GATE", PointName = "Gate" });
            var start = new DateTime(2025, 3, 10, 8, 0, 0);
            // The third event is on the same day of the next month.
            var events = new[] { DiffResultSpanStatus.NoChange, DiffResultSpanStatus.DeleteSource, DiffResultSpanStatus.NoChange }.Select((status, i) => new EventWPFModel
            {
                MarkId = "R-GATE", RecTime = start.AddMonths(i / 2).AddMinutes(10 * (i % 2) + 2), DiffStatus = status,
                ScheduleActualStartTime = start.AddMonths(i / 2).AddMinutes(10 * (i % 2)), ScheduleActualEndTime = start.AddMonths(i / 2).AddMinutes(10 * (i % 2) + 5)
            }).ToList();

            var rows = XlsRows(file => ExcelHelper.CreateEventsReport(file, events, false));
            Assert.Equal(new[]
            {
                "Необходимое время посещения точки | Время прохождения точки | Описание точки | Статус",
                start.ToString("dd MMM yyyy"),
                "08:00 - 08:05 | 08:02:00 | Gate | Совпадает", "08:10 - 08:15 | 08:12:00 | Gate | Не пройдена",
                start.AddMonths(1).ToString("dd MMM yyyy"), "08:00 - 08:05 | 08:02:00 | Gate | Совпадает"
            }, rows);
            // The status names are the enum's descriptions, listed also for its Nullable type.
            Assert.Contains("Совпадает", ((EnumerationExtension.EnumerationMember[])new EnumerationExtension(typeof(DiffResultSpanStatus?)).ProvideValue(null))
                .Select(it => it.Description));
        }

        [Fact]
        public void EventsReportPdfBreaksPageAfterSixteenRows()
        {
            var start = new DateTime(2025, 3, 10, 8, 0, 0);
            var events = Enumerable.Range(0, 17).Select(i => new EventWPFModel
            {
                MarkId = "R-GATE", RecTime = start.AddMinutes(i), DiffStatus = DiffResultSpanStatus.NoChange,
                ScheduleActualStartTime = start, ScheduleActualEndTime = start.AddHours(1)
            }).ToList();

            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            ExcelHelper.CreateEventsReport(file, events, true);
            int pages;
            using (var document = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                pages = document.PageCount;
            File.Delete(file);

            Assert.Equal(2, pages);
        }
    }
}
