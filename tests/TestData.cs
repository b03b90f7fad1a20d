using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using CommonClassLib;
using CommonClassLib.Accessor;
using CommonClassLib.Initialize;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DailyReportOutput.Tests
{
    /// <summary>
    /// Sets up the globals as Program.cs does, from the shipped init file, and owns the rows whose
    /// 社員ID, 工程ID and 色ID lie in the tests' own ranges: they are removed before and after each test.
    /// </summary>
    public abstract class TestData : IDisposable
    {
        protected const int Staff = 990001;
        protected const int Work = 99001;
        /// <summary>A Monday.</summary>
        protected static readonly DateTime Monday = new DateTime(2026, 11, 30);

        static TestData()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Globals.InitParam = new InitializingInfo(Path.Combine(folder, Globals.InitFileName));
            Globals.InitParam.Read();
            Globals.Accessor = new Accessor(Globals.InitParam);
            // The program finds template\ and temp\ from its working directory.
            Directory.SetCurrentDirectory(folder);
        }

        protected TestData()
        {
            Clean();
        }

        public void Dispose()
        {
            Clean();
        }

        private static void Clean()
        {
            Execute("DELETE FROM 日報データテーブル WHERE 社員ID >= 990000");
            Execute("DELETE FROM 社員情報 WHERE 社員ID >= 990000");
            Execute("DELETE FROM 社員マスター WHERE 社員ID >= 990000");
            Execute("DELETE FROM 工程マスター WHERE 工程ID >= 99000");
            Execute("DELETE FROM 色マスター WHERE 色ID LIKE 'T%'");
        }

        /// <summary>Runs a statement through the program's own accessor.</summary>
        protected static void Execute(string sql, params object[] values)
        {
            Globals.Accessor.Select(sql, Array.ConvertAll(values, value => value ?? DBNull.Value));
        }

        protected static void AddStaff(int id, string name, string authority, DateTime? leaveDate = null)
        {
            Execute("INSERT INTO 社員マスター (社員ID, 氏名, 退社年月日) VALUES (@p0, @p1, @p2)", id, name, leaveDate);
            Execute("INSERT INTO 社員情報 (社員ID, 権限コード) VALUES (@p0, @p1)", id, authority);
        }

        /// <summary>A task with a colour of 区分 "0" of its own.</summary>
        protected static void AddWork(int workId, string workName, string colorName)
        {
            string colorId = "T" + workId;
            Execute("INSERT INTO 色マスター (色ID, 区分, 色名) VALUES (@p0, '0', @p1)", colorId, colorName);
            Execute("INSERT INTO 工程マスター (工程ID, 工程名, 色ID) VALUES (@p0, @p1, @p2)", workId, workName, colorId);
        }

        protected static void AddReport(int staffId, int workId, DateTime start, DateTime end)
        {
            Execute("INSERT INTO 日報データテーブル (社員ID, 工程ID, 開始時刻, 終了時刻) VALUES (@p0, @p1, @p2, @p3)",
                staffId, workId, start, end);
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static HSSFWorkbook ReadReport(string fileName)
        {
            using (var stream = File.OpenRead(Path.Combine(Directory.GetCurrentDirectory(), "temp", fileName)))
            {
                return new HSSFWorkbook(stream);
            }
        }

        protected static string Text(ISheet sheet, int x, int y)
        {
            ICell cell = sheet.GetRow(y - 1)?.GetCell(x - 1);
            return cell == null ? null : cell.StringCellValue;
        }

        /// <summary>Whether the cell at (column, row), 1-based, is filled.</summary>
        protected static bool Filled(ISheet sheet, int x, int y)
        {
            ICell cell = sheet.GetRow(y - 1)?.GetCell(x - 1);
            return cell != null && cell.CellStyle.FillPattern == FillPattern.SolidForeground;
        }

        /// <summary>
        /// Runs action on this thread and answers every message box it shows with its default
        /// button, returning the messages.
        /// </summary>
        protected static string[] CatchMessages(Action action)
        {
            var messages = new System.Collections.Generic.List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null && form.Visible)
                        {
                            messages.Add((string)text.GetValue(form));
                            form.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return messages.ToArray();
        }
    }
}
