/*
 * Runs the weekly report export end to end against the database. Each test inserts staff,
 * processes and report rows, runs either the exporter or the progress form, and reads the written
 * .xls back. The checks cover sheet names, date headers, the filled time grid, the legend and the
 * hour totals. Further tests cover cancelling, a missing colour, the week's row bounds and the
 * folder helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CommonClassLib.Types;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib.Process;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using Xunit;

namespace DailyReportOutput.Tests
{
    public class OutputTests : TestData
    {
        /// <summary>
        /// The range runs from a Monday to the following Sunday, seven dates in all, and the report
        /// file name is built from these two ends.
        /// </summary>
        private static readonly Range<DateTime> Week = new Range<DateTime> { Start = Monday, End = Monday.AddDays(6) };

        /// <summary>
        /// Gathers the staff's rows and the tasks' colours as OutputReport does, limited to the
        /// given tasks, and returns the exporter with its progress form.
        /// </summary>
        private static DailyReportExeclOutPut Exporter(string target, int[] staffIds, int[] workIds)
        {
            var users = staffIds.Select(id => StaffInfo.GetData(id).Get社員()).ToList();
            var datas = new Dictionary<int, List<日報データテーブルTableDataSetType>>();
            foreach (var user in users)
            {
                // The end is Sunday plus 23:59:59, so each day's rows are included up to its last
                // second.
                datas.Add(user.社員ID, DailyReportDataInfo.GetDatasBy(user.社員ID, Week.Start, Week.End.AddHours(23).AddMinutes(59).AddSeconds(59)));
            }
            var colors = new SortedList<int, 色マスターTableDataSetType>();
            foreach (int workId in workIds)
            {
                // Each process's colour is looked up by its colour ID in section "0"; a process
                // whose colour is missing puts null into the list.
                colors.Add(workId, CommonProcessLib.Process.Color.GetData(WorkMasterInfo.GetData(workId).色ID, "0"));
            }
            var form = new DailyReportOutputProgressForm(target, users, Week);
            return new DailyReportExeclOutPut(datas, colors, Field<ProgressBar>(form, "barProgress"), Week, target,
                new TimeSpan(8, 0, 0), new TimeSpan(23, 59, 0), form);
        }

        /// <summary>
        /// Calls a method of the progress form on this thread, as its button or its worker thread
        /// would, and returns the messages it shows.
        /// </summary>
        private static string[] Run(DailyReportOutputProgressForm form, string method, params object[] args)
        {
            return CatchMessages(() => typeof(DailyReportOutputProgressForm)
                .GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, args));
        }

        private static DailyReportOutputProgressForm ProgressForm(string target, int staffId)
        {
            return new DailyReportOutputProgressForm(target, new List<社員マスターTableDataSetType> { StaffInfo.GetData(staffId).Get社員() }, Week);
        }

        private static string ReportName(string target)
        {
            // The name depends only on the target, because every test uses the same week.
            return string.Format("【日報】20261130-20261206({0}).xls", target);
        }

        [Fact]
        public void OutputWritesOneSheetPerPersonWithDatesGridAndLegend()
        {
            AddStaff(Staff, "山田太郎", "1");
            AddStaff(Staff + 1, "佐藤花子", "2");
            AddWork(Work, "設計", "SkyBlue");
            AddWork(Work + 1, "製造", "Orange");
            AddReport(Staff, Work, Monday.AddHours(9.5), Monday.AddHours(10));
            AddReport(Staff + 1, Work + 1, Monday.AddDays(2).AddHours(13), Monday.AddDays(2).AddHours(15));

            // The export is expected to report success by returning true.
            Assert.True(Exporter("全員", new[] { Staff, Staff + 1 }, new[] { Work, Work + 1 }).OutPutData());

            HSSFWorkbook book = ReadReport(ReportName("全員"));
            // The template sheet is gone, leaving exactly one sheet per staff member, in the order
            // the staff were passed.
            Assert.Equal(new[] { "山田太郎", "佐藤花子" }, Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName));
            ISheet first = book.GetSheet("山田太郎");
            Assert.Equal("山田太郎", Text(first, 2, 1));
            // Row 3 holds the dates, one column per day: column 2 is Monday and column 8 is the
            // following Sunday.
            Assert.Equal("2026年11月30日", Text(first, 2, 3));
            Assert.Equal("2026年12月6日", Text(first, 8, 3));
            // The grid starts at row 5 for 8:00, and each row covers two minutes. So 9:30 falls on
            // row (90 / 2) + 5 = 50, and the half hour up to 10:00 fills rows 50 to 64, leaving
            // rows 49 and 65 empty.
            Assert.False(Filled(first, 2, 49));
            Assert.All(Enumerable.Range(50, 15), row => Assert.True(Filled(first, 2, row)));
            Assert.False(Filled(first, 2, 65));
            // In the legend, row 486 holds one process name per column from column 2 on, and row
            // 487 holds the hours worked; 30 minutes shows as "0.5 h" and an unused process as "0
            // h".
            Assert.Equal(new[] { "設計", "0.5 h", "製造", "0 h" },
                new[] { Text(first, 2, 486), Text(first, 2, 487), Text(first, 3, 486), Text(first, 3, 487) });

            ISheet second = book.GetSheet("佐藤花子");
            Assert.Equal("佐藤花子", Text(second, 2, 1));
            // This report falls on Wednesday, column 4, starting at 13:00, which is row (300 / 2)
            // + 5 = 155; its two hours appear as "2 h" under 製造, the second legend column.
            Assert.False(Filled(second, 2, 50));
            Assert.True(Filled(second, 4, 155));
            Assert.Equal("2 h", Text(second, 3, 487));
        }

        [Fact]
        public void GridClipsTimesBeforeEightAndSplitsSpansOverMidnight()
        {
            AddStaff(Staff, "山田太郎", "1");
            AddWork(Work, "設計", "SkyBlue");
            // The span from 7:00 to 8:30 is clipped to 8:00 to 8:30, which is rows 5 to 19.
            AddReport(Staff, Work, Monday.AddHours(7), Monday.AddHours(8.5));
            // The span from 22:00 Monday to 9:00 Tuesday fills Monday from row (840 / 2) + 5 = 425
            // to the grid's last row, 484, and Tuesday from row 5 to row 34.
            AddReport(Staff, Work, Monday.AddHours(22), Monday.AddDays(1).AddHours(9));
            // This span lies wholly before 8:00, so Wednesday's column stays empty.
            AddReport(Staff, Work, Monday.AddDays(2).AddHours(6), Monday.AddDays(2).AddHours(7));

            // The expected total is 1.5 + 11 + 1 = 13.5 hours.
            Exporter("山田太郎", new[] { Staff }, new[] { Work }).OutPutData();

            ISheet sheet = ReadReport(ReportName("山田太郎")).GetSheetAt(0);
            // Rows 5 to 484 are the grid's 480 two-minute rows.
            Func<int, IEnumerable<int>> filledRows = column => Enumerable.Range(5, 480).Where(row => Filled(sheet, column, row));
            Assert.Equal(Enumerable.Range(5, 15).Concat(Enumerable.Range(425, 60)), filledRows(2));
            Assert.Equal(Enumerable.Range(5, 30), filledRows(3));
            Assert.Empty(filledRows(4));
            // The hours count the whole rows, also outside the grid.
            Assert.Equal("13.5 h", Text(sheet, 2, 487));
        }

        [Fact]
        public void LegendWrapsAfterSixEntriesAndShowsAtMostEight()
        {
            AddStaff(Staff, "山田太郎", "1");
            // Nine processes are registered, one more than the eight places the legend has.
            int[] works = Enumerable.Range(Work, 9).ToArray();
            foreach (int work in works)
            {
                AddWork(work, "工程" + (work - Work + 1), "SkyBlue");
            }

            Exporter("山田太郎", new[] { Staff }, works).OutPutData();

            ISheet sheet = ReadReport(ReportName("山田太郎")).GetSheetAt(0);
            // Six names fit on one legend line, in columns 2 to 7, so the seventh name starts a
            // new pair of rows at 488 and 489.
            Assert.Equal("工程6", Text(sheet, 7, 486));
            Assert.Equal("工程7", Text(sheet, 2, 488));
            Assert.Equal("0 h", Text(sheet, 2, 489));
            Assert.Equal("工程8", Text(sheet, 3, 488));
            // Column 4 of row 488 would hold the ninth process, which is not shown.
            Assert.Null(Text(sheet, 4, 488));
        }

        [Fact]
        public void CancelEndsTheOutputWithItsMessageAndWritesNoReport()
        {
            AddStaff(Staff, "山田太郎", "1");
            AddWork(Work, "設計", "SkyBlue");
            AddReport(Staff, Work, Monday.AddHours(9.5), Monday.AddHours(10));
            DailyReportExeclOutPut exporter = Exporter("山田太郎", new[] { Staff }, new[] { Work });

            exporter.SetIsCancel();

            // The cancel surfaces as an exception whose message is the cancel text.
            Assert.Equal("日報出力を中断しました", Assert.ThrowsAny<Exception>(() => exporter.OutPutData()).Message);
            HSSFWorkbook book = ReadReport(ReportName("山田太郎"));
            // The report file holds a single sheet with an empty cell (2, 1), so no staff sheet
            // was written.
            Assert.Equal(1, book.NumberOfSheets);
            Assert.Null(Text(book.GetSheetAt(0), 2, 1));

            // 中止 while the rows are still being fetched, before the exporter exists.
            DailyReportOutputProgressForm form = ProgressForm("山田太郎", Staff);
            // The click itself shows no message; the cancel is reported once OutputReport runs.
            Assert.Empty(Run(form, "btnCancel_Click", null, EventArgs.Empty));
            Assert.Equal(new[] { "日報出力を中断しました" }, Run(form, "OutputReport"));

            // 中止 on the shown dialog: its worker thread shows the message and then closes the
            // dialog that is already closed.
            DailyReportOutputProgressForm shown = ProgressForm("山田太郎", Staff);
            shown.Shown += (sender, e) => Field<Button>(shown, "btnCancel").PerformClick();
            string[] messages = CatchMessages(() =>
            {
                shown.ShowDialog();
                // Window messages are pumped until the dialog is disposed, for at most 20 seconds,
                // so that a hang cannot block the test run.
                DateTime limit = DateTime.Now.AddSeconds(20);
                while (!shown.IsDisposed && DateTime.Now < limit)
                {
                    Application.DoEvents();
                }
            });
            Assert.Equal(new[] { "日報出力を中断しました" }, messages);
            // IsDisposed after the loop confirms that the loop ended on disposal and not on the
            // time limit.
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void TasksSharingAColourAreAllColoured()
        {
            AddStaff(Staff, "山田太郎", "1");
            AddWork(Work, "設計", "SkyBlue");
            // The second process is inserted directly with colour ID "T" + Work, and it is the
            // only process with a report row, from 9:30 to 10:00 on Monday.
            Execute("INSERT INTO 工程マスター (工程ID, 工程名, 色ID) VALUES (@p0, '検査', @p1)", Work + 1, "T" + Work);
            AddReport(Staff, Work + 1, Monday.AddHours(9.5), Monday.AddHours(10));

            Assert.Empty(Run(ProgressForm("山田太郎", Staff), "OutputReport"));

            // Row 50 of Monday's column is 9:30, the start of that process's half hour.
            Assert.True(Filled(ReadReport(ReportName("山田太郎")).GetSheetAt(0), 2, 50));
        }

        [Fact]
        public void OutputStopsWhenNoTaskHasAColourOfSectionZero()
        {
            AddStaff(Staff, "山田太郎", "1");
            // This process's colour ID, "T0", differs from the "T1" colour that WithOnlyColor
            // adds.
            Execute("INSERT INTO 工程マスター (工程ID, 工程名, 色ID) VALUES (@p0, '設計', 'T0')", Work);
            DailyReportOutputProgressForm form = ProgressForm("山田太郎", Staff);

            // Only this colour of section "0" exists while the output runs: no task uses it.
            string[] messages = WithOnlyColor(() => Run(form, "OutputReport"));

            // Exactly this one message is expected, with CR LF between its two lines.
            Assert.Equal(new[] { "色マスターより色情報が存在しない為、処理を中断しました。\r\nデータを追加してください" }, messages);
        }

        /// <summary>
        /// Moves the colours of section "0" that the tests do not own to a section of their own for
        /// the time of action, leaving one unused colour of the tests'.
        /// </summary>
        private static T WithOnlyColor<T>(Func<T> action)
        {
            // The "T1" colour stays in section "0" after the method returns.
            Execute("INSERT INTO 色マスター (色ID, 区分, 色名) VALUES ('T1', '0', 'Red')");
            Execute("UPDATE 色マスター SET 区分 = 'S' WHERE 区分 = '0' AND 色ID NOT LIKE 'T%'");
            try
            {
                return action();
            }
            finally
            {
                // Runs even when action throws, and moves every colour in section "S" back to
                // section "0".
                Execute("UPDATE 色マスター SET 区分 = '0' WHERE 区分 = 'S'");
            }
        }

        [Fact]
        public void WeekRowsStartFromMondayToSundayInclusive()
        {
            AddStaff(Staff, "山田太郎", "1");
            AddWork(Work, "設計", "SkyBlue");
            DateTime sunday = Monday.AddDays(6);
            // Sunday at 23:30 lies inside the range, while the next Monday at 0:00 lies just past
            // the range's 23:59:59 end.
            AddReport(Staff, Work, sunday.AddHours(23.5), sunday.AddHours(23.75));
            AddReport(Staff, Work, sunday.AddDays(1), sunday.AddDays(1).AddHours(1));
            AddReport(Staff, Work, Monday, Monday.AddHours(1));

            var rows = DailyReportDataInfo.GetDatasBy(Staff, Monday, new DateTime(2026, 12, 6, 23, 59, 59));

            // Rows come back in start-time order, so the Monday row, though inserted last, comes
            // first.
            Assert.Equal(new DateTime?[] { Monday, sunday.AddHours(23.5) }, rows.Select(row => row.開始時刻));
        }

        [Fact]
        public void FileOperationAnswersNullForAMissingFolderAndCopyCreatesIt()
        {
            // The folder name is unique and ends with a separator, because Copy joins the folder
            // and the file name without adding one.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Assert.Null(CommonProcessLib.Control.Operation.FileOperation.GetFiles(folder));

            CommonProcessLib.Control.Operation.FileOperation.Copy(TemplatePath, folder, "copy.xls", true);

            // GetFiles returns full paths, here the folder followed by the file name.
            Assert.Equal(new[] { folder + "copy.xls" }, CommonProcessLib.Control.Operation.FileOperation.GetFiles(folder));
            Directory.Delete(folder, true);
        }

        private static string TemplatePath
        {
            // The template is located relative to the test run's current directory.
            get { return Directory.GetCurrentDirectory() + DailyReportOutput.FixedNumber.FixedNumberClass.FILE_PATH; }
        }
    }
}
