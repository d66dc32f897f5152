/*
 * Writes schedule and event reports to disk, either as .xls workbooks built with NPOI's HSSF
 * classes or as landscape A4 PDFs drawn with PDFsharp. CreateExcelFromScheduleDayList puts each
 * schedule day on one shared sheet: its repeat rules, then its merged and time-sorted bypass
 * points. CreateEventsReport and CreateEventsLiteReport each choose between a PDF writer and a
 * workbook builder that groups events under date header rows. Only the full variants can add a
 * status column for diff results. The static constructor installs the PDF font resolver before any
 * PDF writer runs, and the PDF writers use the nested MessageBox to report an empty event list
 * instead of saving a file.
 */
using System.Collections.Generic;
using MSCompactDBModel;
using VoyageWPF.Model;
using ExtendedGrid.Classes;

using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;

using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.SS;
using VoyageWPF.Statistics;
using System.Windows;
using System;
using System.Linq;
using System.IO;
using DifferenceEngine;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace VoyageWPF.Helper
{
    /// <summary>
    /// Each call builds a fresh workbook or PDF document from its arguments, so calls share no
    /// report state; the only shared setting is the global font resolver installed once below.
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// Runs once, before the first use of any member of the class, so the resolver is in place
        /// before either PDF writer creates an XFont.
        /// </summary>
        static ExcelHelper()
        {
            // PDFsharp 6 finds no fonts by itself where there are no Windows fonts.
            GlobalFontSettings.FontResolver = new PdfFontResolver();
        }

        /// <summary>
        /// Builds the whole workbook in memory and opens the file only at the end, so an exception
        /// while laying out rows leaves any existing file at fullFilePath untouched. All days go
        /// onto the single sheet named workSheetName, one block per day in list order.
        /// </summary>
        public static void CreateExcelFromScheduleDayList(
            List<ScheduleDayModel> scheduleDayModels,
            string workSheetName,
            string fullFilePath,
            ExcelTableStyle excelTableStyle,
            bool toOpen,
            bool toPdf = false)
        {
            var workbook = new HSSFWorkbook();

            var sheet = workbook.CreateSheet(workSheetName);
            // Widths are in units of 1/256 of a character, so 256 * 30 gives both the time column
            // and the name column room for about 30 characters.
            sheet.SetColumnWidth(0, 256 * 30); //(col, width)
            sheet.SetColumnWidth(1, 256 * 30);


            // Default style for the point rows, created once and shared by every data cell rather
            // than made per cell.
            var cellStyle = workbook.CreateCellStyle();

            // Style for rule-name rows: 20-point text with a double underline; no bold weight is
            // set on this font.
            var cellFontBold = workbook.CreateFont();
            cellFontBold.Underline = FontUnderlineType.Double;
            cellFontBold.FontHeightInPoints = 20;
            var cellStyleBold = workbook.CreateCellStyle();
            cellStyleBold.SetFont(cellFontBold);

            // 14-point style used for the date rows, the weekday label and the weekday row.
            var cellFontBoldList = workbook.CreateFont();
            cellFontBoldList.FontHeightInPoints = 14;
            var cellStyleBoldList = workbook.CreateCellStyle();
            cellStyleBoldList.SetFont(cellFontBoldList);

            // Thin black border on all four sides, applied only to the two header cells of each
            // day's point table.
            var cellStyleHeaderPoints = workbook.CreateCellStyle();
            cellStyleHeaderPoints.BorderBottom = BorderStyle.Thin;
            cellStyleHeaderPoints.BorderLeft = BorderStyle.Thin;

            cellStyleHeaderPoints.BorderRight = BorderStyle.Thin;

            cellStyleHeaderPoints.BorderTop = BorderStyle.Thin;

            cellStyleHeaderPoints.BottomBorderColor = HSSFColor.Black.Index;
            cellStyleHeaderPoints.LeftBorderColor = HSSFColor.Black.Index;

            cellStyleHeaderPoints.RightBorderColor = HSSFColor.Black.Index;
            
            cellStyleHeaderPoints.TopBorderColor = HSSFColor.Black.Index;

            

            // currentRow is the next free sheet row and is carried across all days. Example: one
            // day, one rule with two dates, three points, and a rule name that is not one of the
            // two weekday names checked below. Row 0 holds the name, row 1 the label, rows 2 and 3
            // the dates, and row 4 stays blank. Row 5 is the header and rows 6 to 8 the points, so
            // the next day starts at row 11.
            int currentRow = 0;
            for (int i = 0; i < scheduleDayModels.Count; i++)
            {
                int currentColumn = 0;
                IRow row;
                // Points of the day itself. When the helper also returns next-day records, they
                // are appended and the combined list is re-sorted by RealCrossTime. With no
                // next-day records, the one-day list keeps the order the helper returned it in.
                List<DayBypassRecordModel> points = DayBypassHelper.GetOneDayDayBypassRecords(scheduleDayModels[i]);
                List<DayBypassRecordModel> nextPoints = DayBypassHelper.GetNextDayBypassRecords(scheduleDayModels[i]);
                if (nextPoints != null)
                {
                    points.AddRange(nextPoints);
                    // OrderBy is stable, so records with equal RealCrossTime keep their relative
                    // order, with the one-day records ahead of the next-day ones.
                    points = points.OrderBy(it => it.RealCrossTime).ToList();
                }


                // Each selected repeat rule gets its own block of heading rows before the day's
                // single point table; the points themselves do not depend on which rule is shown.
                for (int j = 0; j < scheduleDayModels[i].SelectedRepeateRules.Count; j++)
                {
                    // Materialised once, so Any() and the loop below walk the same list of dates.
                    var listDates = scheduleDayModels[i].SelectedRepeateRules[j].RepeateRule.DateRecord.ToList();
                    currentColumn = 0;
                    row = sheet.CreateRow(currentRow);
                    var cell = row.CreateCell(currentColumn);
                    cell.CellStyle = cellStyleBold;
                    cell.SetCellValue(scheduleDayModels[i].SelectedRepeateRules[j].RepeateRule.Name);

                    ++currentRow;
                    ++currentColumn;
                    
                    // The label, one row per date and a trailing blank row appear only when the
                    // rule has dates. A rule without dates adds just its name row at this step.
                    if (listDates.Any())
                    {
                        currentColumn = 0;
                      row = sheet.CreateRow(currentRow);
                      cell = row.CreateCell(currentColumn);
                      cell.SetCellValue("Список дат для данного расписания");
                      ++currentRow;
                      ++currentColumn;
                      foreach (var date in listDates)
                      {
                          currentColumn = 0;
                          row = sheet.CreateRow(currentRow);
                          cell = row.CreateCell(currentColumn);
                          cell.CellStyle = cellStyleBoldList;
                          // ToShortDateString follows the current culture's short date pattern, so
                          // the text depends on the machine's regional settings.
                          cell.SetCellValue(date.Date.ToShortDateString());
                          ++currentRow;
                          ++currentColumn;
                            
                      }
// Leaves one blank row between the date list and whatever follows it.
++currentRow;
                    }

                    // Only rules named exactly one of these two strings get the weekday rows. The
                    // comparison is ordinal and case-sensitive, so any other name skips this block
                    // even if its weekday flags are set.
                    if (scheduleDayModels[i].SelectedRepeateRules[j].RepeateRule.Name ==
                        "Выходные дни" ||
                        scheduleDayModels[i].SelectedRepeateRules[j].RepeateRule.Name ==
                        "Рабочие дни")
                    {
                        currentColumn = 0;
                        row = sheet.CreateRow(currentRow);
                        cell = row.CreateCell(currentColumn);
                        cell.CellStyle = cellStyleBoldList;
                        cell.SetCellValue("Список дней недели для данного расписания:");
                        ++currentRow;
                        ++currentColumn;

                        var rule = scheduleDayModels[i].SelectedRepeateRules[j].RepeateRule;
                        // Each set flag appends two spaces and a day name, in Monday-to-Sunday
                        // order, so a non-empty result always starts with two spaces. With no flag
                        // set, an empty cell is still written on its own row.
                        var weekDays = "";
                        if (rule.IsMonday)
                            weekDays += "  Понедельник";
                        if (rule.IsTuesday)
                            weekDays += "  Вторник";
                        if (rule.IsWednesday)
                            weekDays += "  Среда";
                        if (rule.IsThursday)
                            weekDays += "  Четверг";
                        if (rule.IsFriday)
                            weekDays += "  Пятница";
                        if (rule.IsSaturday)
                            weekDays += "  Суббота";
                        if (rule.IsSunday)
                            weekDays += "  Воскресение";

                        currentColumn = 0;
                        row = sheet.CreateRow(currentRow);
                        cell = row.CreateCell(currentColumn);
                        cell.CellStyle = cellStyleBoldList;
                        cell.SetCellValue(weekDays);
                        ++currentRow;
                        ++currentColumn;
               
                    }
                }


                // Header of the day's point table, written even when the day has no points, in
                // which case it is followed directly by the two blank rows.
                currentColumn = 0;
                row = sheet.CreateRow(currentRow);
                var headerCell = row.CreateCell(currentColumn++);
                headerCell.CellStyle = cellStyleHeaderPoints;
                headerCell.SetCellValue("Время посещения точки");
                headerCell = row.CreateCell(currentColumn++);
                headerCell.CellStyle = cellStyleHeaderPoints;
                headerCell.SetCellValue("Описание точки");
                ++currentRow;

                for (int j = 0; j < points.Count; j++)
                {
                    currentColumn = 0;
                    row = sheet.CreateRow(currentRow);
                    var cell = row.CreateCell(currentColumn++);
                    cell.CellStyle = cellStyle;
                    // Column 0 takes the crossing time and column 1 the point name, under the two
                    // header cells written above.
                    cell.SetCellValue(points[j].CrossingTime);

                    cell = row.CreateCell(currentColumn++);
                    cell.CellStyle = cellStyle;
                    cell.SetCellValue(points[j].PointName);

                   
                    ++currentRow;
                }

                // Leaves two blank rows between consecutive days.
                currentRow += 2;
            }

            // FileMode.Create replaces any existing file at the path, and the using block disposes
            // the stream even if Write throws.
            using (var fileStream = new FileStream(fullFilePath, FileMode.Create))
            {
                workbook.Write(fileStream);
                fileStream.Close();
            }
        }

        /// <summary>
        /// Sends the events to the PDF writer or to the workbook builder, and isDiff adds the
        /// status column in either format. The two formats handle an empty list differently. The
        /// PDF path shows a message and writes nothing. The workbook path still writes a file whose
        /// single sheet has no rows.
        /// </summary>
        public static void CreateEventsReport(string fileName, List<EventWPFModel> events, bool toPdf, bool isDiff = true)
        {
            if (toPdf)
            {
                createPdfFile(fileName, events, isDiff);
            }
            else
            {
                HSSFWorkbook hssfworkbook = getWorkbookFromEventsReport(events, isDiff);

                using (FileStream file = new FileStream(fileName, FileMode.Create))
                {
                    hssfworkbook.Write(file);
                    file.Close();
                }    
                
            }
            
            

        }

        /// <summary>
        /// Same routing as CreateEventsReport, but for the reduced column set without a status
        /// column; an empty list is handled per format in the same way.
        /// </summary>
        public static void CreateEventsLiteReport(string fileName, List<EventWPFModel> events, bool toPdf)
        {
            if (toPdf)
            {
                createPdfFileLite(fileName, events);
            }
            else
            {
                HSSFWorkbook hssfworkbook = getWorkbookFromEventsReportLite(events);

                using (FileStream file = new FileStream(fileName, FileMode.Create))
                {
                    hssfworkbook.Write(file);
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Draws a table on A4 landscape pages, 842 by 595 points. Columns start at x = 20, 280 and
        /// 380, plus 560 for the status when isDiff is set. Each page starts with bold headers at y
        /// = 20 and a 3-point rule at y = 50, running from x = 20 to 800.
        /// </summary>
        static void createPdfFile(string fileName ,List<EventWPFModel> events, bool isDiff)
        {
            PdfDocument document = new PdfDocument();

            // Unicode encoding is what allows the Cyrillic headings and event texts to be written;
            // the Times family is found through the resolver installed in the static constructor.
            XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);

            XFont font = new XFont("Times", 14, XFontStyleEx.Bold, options);

            XFont messageFont= new XFont("Times", 14, XFontStyleEx.Regular, options);

            var pageSize = PageSize.A4;
            PdfPage page = document.AddPage();
            page.Size = pageSize;
            page.Orientation = PageOrientation.Landscape;
            XGraphics gfx = XGraphics.FromPdfPage(page);
            
            int startDrawX = 20;
            int startDrawY = 20;

            gfx.DrawString("Необходимое время посещения точки", font, XBrushes.Black,
                           new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
            // These header offsets (260, then 100, then 180) are the same steps used for each
            // event row and on every new page, which keeps headers and values aligned.
            startDrawX += 260;
            gfx.DrawString("Время", font, XBrushes.Black,
                           new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
            startDrawX += 100;
            gfx.DrawString("Описание точки", font, XBrushes.Black,
                           new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
            if(isDiff)
            {

                startDrawX += 180;
                gfx.DrawString("Статус", font, XBrushes.Black,
                               new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
            }
            startDrawY += 30;
            gfx.DrawLine(new XPen(XColors.Black, 3), new XPoint(20, startDrawY), new XPoint(800, startDrawY));

            // The first page and its headers are already drawn, but with no events the document is
            // never saved, so nothing is created or overwritten at fileName.
            if (events.Count == 0)
            {
                MessageBox.Show("Отчет пуст. Необходимо выбрать данные для создания отчета.");
            }
            else
            {
                for (int i = 0; i < events.Count; i++)
                {
                    // Checked before each row, against the y of the previous row. Rows land at 80,
                    // 110 and so on; the row drawn when y was 500 sits at 530, and since 530 is at
                    // least 510 the next row opens a page. That gives 16 rows per page. Each new
                    // page repeats the headers and the rule, so its rows start at 80 again.
                    if (startDrawY >= 510)
                    {
                        page = document.AddPage();
                        page.Size = pageSize;
                        page.Orientation = PageOrientation.Landscape;
                        gfx = XGraphics.FromPdfPage(page);
                        startDrawX = 20;
                        startDrawY = 20;

                        gfx.DrawString("Необходимое время посещения точки", font, XBrushes.Black,
                                       new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
                        startDrawX += 260;
                        gfx.DrawString("Время", font, XBrushes.Black,
                                       new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
                        startDrawX += 100;
                        gfx.DrawString("Описание точки", font, XBrushes.Black,
                                       new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
                        if (isDiff)
                        {

                            startDrawX += 180;
                            gfx.DrawString("Статус", font, XBrushes.Black,
                                           new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
                        }
                        startDrawY += 30;
                        gfx.DrawLine(new XPen(XColors.Black, 3), new XPoint(20, startDrawY), new XPoint(800, startDrawY));
                    }
                    // y advances before drawing, so the first row on a page sits 30 points below
                    // the rule at 50.
                    startDrawY += 30;
                    startDrawX = 20;
                    // The first column combines the event's RecTime, formatted as two-digit day,
                    // abbreviated month name in the current culture and four-digit year, with its
                    // CrossingTime, separated by a space.
                    gfx.DrawString(string.Format("{0} {1}", events[i].RecTime.ToString("dd MMM yyyy"), events[i].CrossingTime), messageFont, XBrushes.Black,
                           startDrawX, startDrawY, XStringFormats.TopLeft);
                    startDrawX += 260;
                    gfx.DrawString(events[i].ViewRecTime, messageFont, XBrushes.Black,
                                   startDrawX, startDrawY, XStringFormats.TopLeft);
                    startDrawX += 100;
                    gfx.DrawString(events[i].MarkDescription, messageFont, XBrushes.Black,
                                   startDrawX, startDrawY, XStringFormats.TopLeft);
                    if (isDiff)
                    {
                        startDrawX += 180;
                        // A new EnumerationExtension is made for every row, and the drawn text is
                        // whatever its GetDescription returns for the event's DiffStatus.
                        gfx.DrawString( new EnumerationExtension(typeof(DiffResultSpanStatus)).GetDescription(events[i].DiffStatus), messageFont, XBrushes.Black,
                                   startDrawX, startDrawY, XStringFormats.TopLeft);
                    }
                }
                // The document reaches disk only here, after every row on every page has been
                // drawn.
                document.Save(fileName);
            }
        }

        /// <summary>
        /// PDF variant with columns at x = 20, 120 and 390: date and required time, recorded time,
        /// and view description. Its headers sit at 20 and 390, above the date and the description.
        /// </summary>
        static void createPdfFileLite(string fileName, List<EventWPFModel> events)
        {
            PdfDocument document = new PdfDocument();

            XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);

            XFont font = new XFont("Times", 14, XFontStyleEx.Bold, options);

            XFont messageFont = new XFont("Times", 14, XFontStyleEx.Regular, options);

            var pageSize = PageSize.A4;
            PdfPage page = document.AddPage();
            page.Size = pageSize;
            page.Orientation = PageOrientation.Landscape;
            XGraphics gfx = XGraphics.FromPdfPage(page);

            int startDrawX = 20;
            int startDrawY = 20;

            gfx.DrawString("Время", font, XBrushes.Black,
                           new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
            startDrawX += 370;
            gfx.DrawString("Описание точки", font, XBrushes.Black,
                           new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);

            startDrawX += 180;
           
            startDrawY += 30;
            gfx.DrawLine(new XPen(XColors.Black, 3), new XPoint(20, startDrawY), new XPoint(800, startDrawY));

            // As in createPdfFile, an empty list leads only to the message, and no file is saved.
            if (events.Count == 0)
            {
                MessageBox.Show("Отчет пуст. Необходимо выбрать данные для создания отчета.");
            }
            else
            {
                for (int i = 0; i < events.Count; i++)
                {
                    // Same page break rule as createPdfFile: rows at 80 through 530 give 16 events
                    // per page before the two headers and the rule are redrawn on a fresh page.
                    if (startDrawY >= 510)
                    {
                        page = document.AddPage();
                        page.Size = pageSize;
                        page.Orientation = PageOrientation.Landscape;
                        gfx = XGraphics.FromPdfPage(page);
                        startDrawX = 20;
                        startDrawY = 20;

                        gfx.DrawString("Время", font, XBrushes.Black,
                                       new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
                        startDrawX += 370;
                        gfx.DrawString("Описание точки", font, XBrushes.Black,
                                       new XRect(startDrawX, startDrawY, page.Width, page.Height), XStringFormats.TopLeft);
                        startDrawX += 180;
           

                        startDrawY += 30;
                        gfx.DrawLine(new XPen(XColors.Black, 3), new XPoint(20, startDrawY), new XPoint(800, startDrawY));
                    }
                    startDrawY += 30;
                    startDrawX = 20;
                    // The combined date and crossing time take the first column, and ViewRecTime
                    // follows only 100 points to the right.
                    gfx.DrawString(string.Format("{0} {1}", events[i].RecTime.ToString("dd MMM yyyy"), events[i].CrossingTime), messageFont, XBrushes.Black,
                           startDrawX, startDrawY, XStringFormats.TopLeft);
                    startDrawX += 100;
                    gfx.DrawString(events[i].ViewRecTime, messageFont, XBrushes.Black,
                                   startDrawX, startDrawY, XStringFormats.TopLeft);



                    startDrawX += 270;
                    // This column shows ViewDescription, whereas the full PDF and both workbooks
                    // put MarkDescription under the same heading.
                    gfx.DrawString(events[i].ViewDescription, messageFont, XBrushes.Black,
                                   startDrawX, startDrawY, XStringFormats.TopLeft);
              
                }
                document.Save(fileName);
            }
        }


        /// <summary>
        /// Builds a one-sheet workbook in which each run of events sharing a date gets a date
        /// header row. Events are expected in date order, because a day seen earlier that
        /// comes back later starts a new group.
        /// </summary>
        static HSSFWorkbook getWorkbookFromEventsReport(List<EventWPFModel> events, bool isDiff)
        {
            

            
            var hssfworkbook = new HSSFWorkbook();
            
            var sheet = hssfworkbook.CreateSheet("Отчет");
            // 9000 and 4680 units come to about 35 and 18 character widths. The description and
            // status columns get 30 characters each, and the status column only when isDiff is
            // set.
            sheet.SetColumnWidth(0, 9000);
            sheet.SetColumnWidth(1, 4680);
            sheet.SetColumnWidth(2, 256 * 30);
            if (isDiff)
                sheet.SetColumnWidth(3, 256 * 30);

            
            var cellStyle = hssfworkbook.CreateCellStyle();
           

            var cellStyleHeader = hssfworkbook.CreateCellStyle();
            cellStyleHeader.BorderBottom = BorderStyle.Thin;
            cellStyleHeader.BorderLeft = BorderStyle.Thin;

            cellStyleHeader.BorderRight = BorderStyle.Thin;

            cellStyleHeader.BorderTop = BorderStyle.Thin;

            cellStyleHeader.BottomBorderColor = HSSFColor.Black.Index;
            cellStyleHeader.LeftBorderColor = HSSFColor.Black.Index;

            cellStyleHeader.RightBorderColor = HSSFColor.Black.Index;

            cellStyleHeader.TopBorderColor = HSSFColor.Black.Index;

            // With no events the sheet keeps no rows at all, not even headers, and
            // CreateEventsReport still writes this workbook to disk.
            if (events.Count == 0)
            {
                return hssfworkbook;
            }
            // Row 0 holds the column headers. The status header is added only for isDiff, matching
            // the status cell written for each event below.
            int currentcolumn = 0;
            int currentrow = 0;
            var row = sheet.CreateRow(currentrow);
            var cell = row.CreateCell(currentcolumn++);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue("Необходимое время посещения точки");
            cell = row.CreateCell(currentcolumn++);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue("Время прохождения точки");
            cell = row.CreateCell(currentcolumn++);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue("Описание точки");
            if (isDiff)
            {
                cell = row.CreateCell(currentcolumn);
                cell.CellStyle = cellStyleHeader;
                cell.SetCellValue("Статус");
            }
            


            ++currentrow;
            // Group headers are keyed on the first event's RecTime; a new date starts a new group.
            DateTime firstdate = events.First().RecTime;
           
            currentcolumn = 0;
            row = sheet.CreateRow(currentrow);
            cell = row.CreateCell(currentcolumn);
            cell.CellStyle = cellStyleHeader;
            // The first group header goes into row 1 before the loop, so the loop only has to emit
            // a header when the date changes.
            cell.SetCellValue(firstdate.ToString("dd MMM yyyy"));
            ++currentrow;
            for (int i = 0; i < events.Count; i++)
            {
                // Only the calendar date counts, so events of the same day at different times stay
                // in one group. Example: events on day A, A, then B fill rows 2 and 3 and leave
                // rows 4 and 5 blank. B's header then goes in row 6 and its event in row 7.
                if (events[i].RecTime.Date != firstdate.Date)
                {
                    currentrow += 2;
                    firstdate = events[i].RecTime;
                    currentcolumn = 0;
                    row = sheet.CreateRow(currentrow);
                    cell = row.CreateCell(currentcolumn);
                    cell.CellStyle = cellStyleHeader;
                    cell.SetCellValue(firstdate.ToString("dd MMM yyyy"));
                    ++currentrow;
                }
                currentcolumn = 0;
                row = sheet.CreateRow(currentrow);
                cell = row.CreateCell(currentcolumn++);
                cell.CellStyle = cellStyle;
                // Column 0 holds only CrossingTime; the date is shown once in the group header
                // above.
                cell.SetCellValue(events[i].CrossingTime);
               
                cell = row.CreateCell(currentcolumn++);
                cell.CellStyle = cellStyle;
                cell.SetCellValue(events[i].ViewRecTime);

                cell = row.CreateCell(currentcolumn++);
                cell.CellStyle = cellStyle;
                cell.SetCellValue(events[i].MarkDescription);
                if (isDiff)
                {
                    cell = row.CreateCell(currentcolumn);
                    cell.CellStyle = cellStyle;
                    cell.SetCellValue(
                        new EnumerationExtension(typeof (DiffResultSpanStatus)).GetDescription(
                            events[i].DiffStatus));
                }
                ++currentrow;

            }
            return hssfworkbook;
           
        }

        /// <summary>
        /// Lite workbook with three columns: time passed, description and MarkId. It groups by date
        /// with the same header and blank-row spacing as getWorkbookFromEventsReport and has no
        /// status column. Its widths of 7800, 9000 and 6000 units come to roughly 30, 35 and 23
        /// characters.
        /// </summary>
        static HSSFWorkbook getWorkbookFromEventsReportLite(List<EventWPFModel> events)
        {



            var hssfworkbook = new HSSFWorkbook();

            var sheet = hssfworkbook.CreateSheet("Отчет");
            sheet.SetColumnWidth(0, 7800);
            sheet.SetColumnWidth(1, 9000);
            sheet.SetColumnWidth(2, 6000);
          

            var cellStyle = hssfworkbook.CreateCellStyle();

            var cellStyleHeader = hssfworkbook.CreateCellStyle();
            cellStyleHeader.BorderBottom = BorderStyle.Thin;
            cellStyleHeader.BorderLeft = BorderStyle.Thin;

            cellStyleHeader.BorderRight = BorderStyle.Thin;

            cellStyleHeader.BorderTop = BorderStyle.Thin;

            cellStyleHeader.BottomBorderColor = HSSFColor.Black.Index;
            cellStyleHeader.LeftBorderColor = HSSFColor.Black.Index;

            cellStyleHeader.RightBorderColor = HSSFColor.Black.Index;

            cellStyleHeader.TopBorderColor = HSSFColor.Black.Index;

            // As in the full workbook, an empty list returns a sheet without rows, which the
            // caller still writes to disk.
            if (events.Count == 0)
            {
                return hssfworkbook;
            }
            int currentcolumn = 0;
            int currentrow = 0;
            var row = sheet.CreateRow(currentrow);
            var cell = row.CreateCell(currentcolumn++);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue("Время прохождения точки");
            cell = row.CreateCell(currentcolumn++);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue("Описание точки");
            cell = row.CreateCell(currentcolumn);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue("Идентификатор");


            ++currentrow;
            // The first event's date header goes into row 1 before the loop; later headers follow
            // the same two-blank-row rule as the full workbook.
            DateTime firstdate = events.First().RecTime;
            currentcolumn = 0;
            row = sheet.CreateRow(currentrow);
            cell = row.CreateCell(currentcolumn);
            cell.CellStyle = cellStyleHeader;
            cell.SetCellValue(firstdate.ToString("dd MMM yyyy"));
            ++currentrow;
            for (int i = 0; i < events.Count; i++)
            {
                // A new group starts whenever the date differs from the current group's date,
                // using the same rule as the full report.
                if (events[i].RecTime.Date != firstdate.Date)
                {
                    currentrow += 2;
                    firstdate =events[i].RecTime;
                    currentcolumn = 0;
                    row = sheet.CreateRow(currentrow);
                    cell = row.CreateCell(currentcolumn);
                    cell.CellStyle = cellStyleHeader;
                    cell.SetCellValue(firstdate.ToString("dd MMM yyyy"));
                    ++currentrow;
                }
                currentcolumn = 0;
                row = sheet.CreateRow(currentrow);
                cell = row.CreateCell(currentcolumn++);
                cell.CellStyle = cellStyle;
                // Unlike the full workbook, column 0 here shows ViewRecTime; CrossingTime is not
                // written.
                cell.SetCellValue(events[i].ViewRecTime);

                cell = row.CreateCell(currentcolumn++);
                cell.CellStyle = cellStyle;
                cell.SetCellValue(events[i].MarkDescription);

                cell = row.CreateCell(currentcolumn++);
                cell.CellStyle = cellStyle;
                // MarkId fills the third column, under the identifier header written in row 0.
                cell.SetCellValue(events[i].MarkId);
                ++currentrow;

            }
            return hssfworkbook;

        }

        /// <summary>
        /// The reports' message box, handing on to WPF's. Called through this class, the report
        /// writers hold no direct PresentationFramework call, so they also run where WPF cannot be
        /// loaded (the tests under Mono).
        /// </summary>
        static class MessageBox
        {
            public static void Show(string messageBoxText)
            {
                // The name must be fully qualified: inside ExcelHelper the bare name MessageBox
                // resolves to this nested class, so an unqualified call would call itself
                // endlessly.
                System.Windows.MessageBox.Show(messageBoxText);
            }
        }
    }
}
