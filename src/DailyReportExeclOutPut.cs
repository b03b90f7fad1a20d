/*
 * Builds one Excel workbook of daily-report timelines from a copy of a template, with one sheet
 * per staff member. OutPutData copies the template and writes a calendar header that maps each
 * date in the target range to a column. For each person it then copies the sheet, fills in the
 * name and creation time, paints each report row through OutPut and GetRangeOfCells, and writes a
 * colour legend with summed hours. The date-to-column map and the per-person hour totals are
 * fields shared by these methods, so OutPut works only after OutPutData has built the calendar and
 * reset the totals. The form can call SetIsCancel while OutPutData runs on its worker thread;
 * CheckCancel in the long loops then throws CancelException, which OutPutData turns into a plain
 * Exception after closing the book.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CommonClassLib.Types;
using static CommonClassLib.Globals;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib;
using CommonProcessLib.Control.Operation;
using CommonProcessLib.ExcelOutput;
using CommonProcessLib.Process;

using DailyReportOutput.FixedNumber;

namespace DailyReportOutput
{
    public class DailyReportExeclOutPut
    {
        /// <summary>
        /// Minutes covered by one grid row, so an hour spans 30 rows.
        /// </summary>
        private const double MINUTE_SPAN = 2;
        /// <summary>
        /// Column and row of the cell that receives the person's name.
        /// </summary>
        private const int Name_X = 2;
        private const int Name_Y = 1;
        /// <summary>
        /// Column and row of the cell that receives the creation timestamp.
        /// </summary>
        private const int CreateDate_X = 8;
        private const int CreateDate_Y = 2;
        /// <summary>
        /// Legend entries per row pair; the seventh entry wraps to the next pair, two rows further
        /// down.
        /// </summary>
        private const int WorkColorMax = 6;
        private const int WorkColor_X = 2;
        /// <summary>
        /// Legend start row, just below the grid. The grid runs from row 5 to row 484.
        /// </summary>
        private const int WorkColor_Y = 486;
        /// <summary>
        /// Date headers start at column 2 on row 3, one column per day.
        /// </summary>
        private const int Calendar_X = 2;
        private const int Calendar_Y = 3;
        private const int Calendar_Width = 8;
        private const int Calendar_Height = 3;
        /// <summary>
        /// Top-left of the timeline grid; row 5 stands for the start of defStartTime's hour.
        /// </summary>
        private const int Point_X = 2;
        private const int Point_Y = 5;
        private const int Size_Width = 8;
        private const int Size_Height = 484;
        /// <summary>
        /// At most this many legend entries are written per sheet; later colour keys in sort order
        /// are left out.
        /// </summary>
        protected const int COLOR_VIEW_MAX = 8;

        private Rectangle rect;
        /// <summary>
        /// Daily window for painting; on each day, times before defStartTime or after defEndTime
        /// are clipped to it.
        /// </summary>
        private TimeSpan defStartTime;
        private TimeSpan defEndTime;


        //対象者ごとの集計データ
        private Dictionary<int, List<日報データテーブルTableDataSetType>> dictionaryDatas = null;
        //進捗バー
        private ProgressBar createDataProgress = null;
        //色マスターデータ
        private SortedList<int, 色マスターTableDataSetType> dictionaryColor = null;
        //工数集計用データ
        private Dictionary<int, Double> dictionaryManDay = null;
        //カレンダーのExcel位置を管理するデータ
        private Dictionary<DateTime, int> dictionaryCalendar = null;

        /// <summary>
        /// Receives progress steps; its methods move the update onto the UI thread when called from
        /// the worker.
        /// </summary>
        private DailyReportOutputProgressForm form = null;

        /// <summary>
        /// Raised by SetIsCancel and polled by CheckCancel; nothing in this class clears it after
        /// the constructor.
        /// </summary>
        private Boolean IsCancel = false;

        /// <summary>
        /// 対象者名
        /// </summary>
        protected String targetUser = null;
        /// <summary>
        /// Inclusive date range; each day gets a calendar column, and its start and end dates form
        /// part of the file name.
        /// </summary>
        protected Range<DateTime> targetDates = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DailyReportExeclOutPut(Dictionary<int, List<日報データテーブルTableDataSetType>> dictionaryDatas, SortedList<int, 色マスターTableDataSetType> dictionaryColor, ProgressBar createDataProgress, Range<DateTime> targetDates, String targetUser, TimeSpan defStartTime, TimeSpan defEndTime, DailyReportOutputProgressForm form)
        {
            try
            {
                // Only these three arguments are checked; if any is null, the constructor throws.
                if (dictionaryDatas != null && dictionaryColor != null && createDataProgress!= null)
                {
                    this.dictionaryDatas = dictionaryDatas;
                    this.dictionaryColor = dictionaryColor;
                    this.createDataProgress = createDataProgress;
                    this.targetDates = targetDates;
                    this.targetUser = targetUser;
                    this.defStartTime = defStartTime;
                    this.defEndTime = defEndTime;
                    this.form = form;

                    IsCancel = false;

                    Point point = new Point(Point_X, Point_Y);
                    Size size = new Size(Size_Width, Size_Height);
                    rect = new Rectangle(point, size);
                }
                else
                {
                    throw new Exception("データが不正です");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only sets the flag; the export stops at the next CheckCancel on the exporting thread.
        /// </summary>
        public void SetIsCancel() {
            this.IsCancel = true;
        }

        private void CheckCancel() {
            if (IsCancel) {
                throw new CancelException("日報出力を中断しました");
            }
        }

        public Boolean OutPutData()
        {
            // Both paths are built from the process's current directory.
            string template = Directory.GetCurrentDirectory() + FixedNumberClass.FILE_PATH;
            string copyPath = Directory.GetCurrentDirectory() + FixedNumberClass.FILE_PATH_TEMP;

            DateTime start = targetDates.Start;
            DateTime end = targetDates.End;
            // Start and end dates go in as zero-padded year, month and day, followed by the target
            // user, through FILE_NAME_TEMPLATE.
            string fileName = String.Format(FixedNumberClass.FILE_NAME_TEMPLATE, String.Format("{0:D4}", start.Year), String.Format("{0:D2}", start.Month), String.Format("{0:D2}", start.Day)
                                                                               , String.Format("{0:D4}", end.Year), String.Format("{0:D2}", end.Month), String.Format("{0:D2}", end.Day)
                                                                               , this.targetUser);

            //テンプレートを対象者Excelとしてコピーする
            FileOperation.Copy(template, copyPath, fileName, true);

            //日報確認用Excelを作成準備
            ExcelObject excel = new ExcelObject(false, false, copyPath + fileName);
            // Name of the template sheet, taken before any copies are made so that it can be
            // deleted at the end.
            String activateSheet = excel.GetActivateBookName();

            try
            {
                //Excel 日付プロッティング

                TimeSpan timeSpan = targetDates.End.Date - targetDates.Start.Date;

                // GetRangeOfCells looks up columns here, so a painted day outside the range throws
                // KeyNotFoundException.
                dictionaryCalendar = new Dictionary<DateTime, int>();

                // Both ends are included: a three-day range gives i = 0..2 and columns 2, 3 and 4.
                for (int i = 0; i <= timeSpan.Days; i++)
                {
                    DateTime targetDate = targetDates.Start.AddDays(i);
                    dictionaryCalendar.Add(targetDate.Date, Calendar_X + i);

                    int pointX = Calendar_X + i;

                    //Excelに日付を記入する
                    string dayText = String.Format("{0}年{1}月{2}日", targetDate.Year, targetDate.Month, targetDate.Day);

                    excel.SetTextForRange(pointX, Calendar_Y, pointX, Calendar_Y, dayText);

                    CheckCancel();
                }

                createDataProgress.Value = 0;
                createDataProgress.Minimum = 0;
                createDataProgress.Maximum = 100;

                int targetDatasCount = 0;

                foreach (int staffId in dictionaryDatas.Keys)
                {
                    List<日報データテーブルTableDataSetType> datas = dictionaryDatas[staffId];

                    foreach (日報データテーブルTableDataSetType data in datas)
                    {
                        targetDatasCount++;
                    }
                    CheckCancel();
                }

                //進捗状況の値を設定
                //　対象者数 × 色数 + 対象データ数 + シート削除
                int value = dictionaryDatas.Count * dictionaryColor.Count + targetDatasCount + 1;
                // Example: 2 people, 10 colour keys and 30 rows give 2 × 10 + 30 + 1 = 51 steps.
                form.progressBarMax(value);



                // Holds the last OutPut result; if there are no report rows at all, it stays false
                // and is returned.
                Boolean result = false;
                foreach (int key in dictionaryDatas.Keys)
                {
                    // Fresh totals for each person, with one zero entry per key of
                    // dictionaryColor, so OutPut can add to any known process ID.
                    dictionaryManDay = new Dictionary<int, double>();

                    //工数集計用のデータを初期化
                    foreach (int colorKey in dictionaryColor.Keys)
                    {
                        dictionaryManDay.Add(colorKey, 0);
                    }

                    List<日報データテーブルTableDataSetType> datas = dictionaryDatas[key];

                    //対象者IDで指定したExcelのWorkSheetを作成する
                    excel.ExcelSheetCopy();

                    //対象者名を取得
                    社員マスターTableDataSetType masterData = StaffInfo.GetData(key).Get社員();

                    //氏名を張り付ける
                    excel.SetTextForRange(Name_X, Name_Y, Name_X, Name_Y, masterData.氏名);

                    //シート名を変更する
                    excel.SetSheetName(masterData.氏名);

                    //作成日時を張り付ける
                    excel.SetTextForRange(CreateDate_X, CreateDate_Y, CreateDate_X, CreateDate_Y, DateTime.Now.ToString());



                    //集計データの出力
                    foreach (日報データテーブルTableDataSetType data in datas)
                    {
                        //Excel出力を行う
                        int processId = data.工程ID;
                        //プロセスIDを元に工程マスターの情報を検索
                        工程マスターTableDataSetType workMaster = WorkMasterInfo.GetData(processId);
                        //色IDを取得する
                        string colorId = workMaster.色ID;
                        //色IDを元に色マスターより色情報を検索する
                        色マスターTableDataSetType colorMaster = CommonProcessLib.Process.Color.GetData(colorId, "0");

                        //Excel出力
                        result = OutPut(excel, data, colorMaster.色名);

                        if (result == false)
                        {
                            throw new Exception("出力エラー発生");
                        }

                        //進捗状況を1進める
                        form.progressBar(1);

                        CheckCancel();
                    }


                    //Excel貼り付けの工数情報の出力
                    int cnt = 0;
                    // SortedList returns its keys in ascending process ID order, which fixes the
                    // legend order.
                    foreach (int workId in dictionaryColor.Keys)
                    {
                        if (cnt >= COLOR_VIEW_MAX)
                        {
                            break;
                        }

                        //色情報を取得
                        色マスターTableDataSetType colorMaster = dictionaryColor[workId];

                        //工数情報を取得
                        Double manDay = dictionaryManDay[workId];

                        //プロセス情報を取得
                        工程マスターTableDataSetType workMaster = WorkMasterInfo.GetData(workId);

                        // Works out the legend cell position. For example, cnt 7 gives rowPair 1
                        // and entriesBefore 6, so the entry lands at column 3 and row 488, with its
                        // hours at row 489.
                        int rowPair = cnt / WorkColorMax;
                        int entriesBefore = WorkColorMax * rowPair;

                        // rowOffset ends up as 2 × rowPair, because each pair uses one row for
                        // colour and name and the row below it for hours.
                        int rowOffset = 0;
                        for (int a = 0; a < rowPair; a++)
                        {
                            rowOffset += 2;
                        }

                        excel.SetColorForRange(WorkColor_X + cnt - entriesBefore, WorkColor_Y + rowOffset, WorkColor_X + cnt - entriesBefore, WorkColor_Y + rowOffset, colorMaster.色名);
                        excel.SetTextForRange(WorkColor_X + cnt - entriesBefore, WorkColor_Y + rowOffset, WorkColor_X + cnt - entriesBefore, WorkColor_Y + rowOffset, workMaster.工程名);
                        // Two decimals, so 1.666… hours shows as 1.67 h.
                        manDay = RoundOff(manDay, 2);

                        string work_manDay = String.Format("{0} h", manDay);

                        excel.SetTextForRange(WorkColor_X + cnt - entriesBefore, WorkColor_Y + rowOffset + 1, WorkColor_X + cnt - entriesBefore, WorkColor_Y + rowOffset + 1, work_manDay);

                        //進捗状況を1進める
                        form.progressBar(1);

                        CheckCancel();

                        cnt++;

                        CheckCancel();
                    }

                    CheckCancel();
                }


                //不要なシートを削除する
                excel.DeleteSheet(activateSheet);

                //進捗状況を1進める
                form.progressBar(1);

                // The step count assumes every colour key for each person, but the legend stops at
                // COLOR_VIEW_MAX, so any shortfall is added here to finish the bar.
                if (createDataProgress.Value != createDataProgress.Maximum)
                {
                    int surplus = createDataProgress.Maximum - createDataProgress.Value;
                    form.progressBar(surplus);
                }
                
                //Excel表示
                excel.Visible(true);

                return result;
            }
            catch (IOException ex)
            {
                // Each failure path closes the book before leaving, and Release in finally runs on
                // success as well.
                excel.CloseBook();
                throw ex;
            }
            catch (CancelException ex)
            {
                excel.CloseBook();
                // Cancellation reaches the caller as a plain Exception that carries the cancel
                // message.
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                excel.CloseBook();
                throw ex;
            }
            finally
            {
                if (excel != null)
                {
                    excel.Release();
                }
            }

        }

        /// <summary>
        /// Adds the row's duration in hours to its process total and paints its time span. The fill
        /// colour comes from dictionaryColor for the row's 工程ID, which must be present or the
        /// lookup throws. Returns true or throws.
        /// </summary>
        private Boolean OutPut(ExcelObject excel, 日報データテーブルTableDataSetType data, String color)
        {
            try
            {
                //該当の工程IDの色情報を色マスターから取得
                色マスターTableDataSetType colorMaster = dictionaryColor[data.工程ID];

                //工数計算
                TimeSpan manDay = data.終了時刻.Value - data.開始時刻.Value;
                // Hours are summed before clipping, so time outside the daily window counts toward
                // the legend total even though it is not painted. Example: 09:15 to 10:00 adds
                // 0.75.
                dictionaryManDay[data.工程ID] += manDay.TotalHours;


                //記載状況を塗りつぶし

                GetRangeOfCells(excel, data.開始時刻.Value, data.終了時刻.Value, colorMaster.色名);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Paints one report row by splitting its span into one piece per calendar day it touches
        /// and colouring that piece's rows in that day's column.
        /// </summary>
        private Rectangle GetRangeOfCells(ExcelObject excel, DateTime startTime, DateTime endTime, string color)
        {
            try
            {
                // Clips the start to the window's opening on the start date; with defStartTime
                // 08:00, a start of 07:30 becomes 08:00.
                DateTime startDefTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, defStartTime.Hours, defStartTime.Minutes, defStartTime.Seconds);

                TimeSpan pastTime = startTime - startDefTime;
                if (pastTime.TotalMinutes < 0)
                {
                    startTime = startDefTime;
                }

                // Clips the end to defEndTime on the end date; with 23:59, an end of 23:59:30
                // becomes 23:59.
                DateTime endDefTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, defEndTime.Hours, defEndTime.Minutes, defEndTime.Seconds);

                TimeSpan surplusTime = endDefTime - endTime;
                if (surplusTime.TotalMinutes < 0)
                {
                    endTime = endDefTime;
                }




                //入力時間期間を出力
                TimeSpan timeSpan = endTime.Date - startTime.Date;

                for (int i = 0; i <= timeSpan.Days; i++)
                {
                    // Starts as midnight of the piece's day and is then replaced by the piece's
                    // real start below.
                    DateTime pointTime = new DateTime(startTime.AddDays(i).Year, startTime.AddDays(i).Month, startTime.AddDays(i).Day);

                    DateTime tmpEndTime = new DateTime(endTime.Year, endTime.Month, endTime.Day);
                    // For a span over several days, the first piece runs from the start to
                    // defEndTime, middle days from defStartTime to defEndTime, and the last day
                    // from defStartTime to the end. Example: 22:00 on one day to 09:00 on the next
                    // gives 22:00–23:59 and 08:00–09:00.
                    if (0 < timeSpan.Days)
                    {
                        if (i == timeSpan.Days)
                        {
                            tmpEndTime = endTime;
                        }
                        else
                        {
                            tmpEndTime = new DateTime(pointTime.Year, pointTime.Month, pointTime.Day, defEndTime.Hours, defEndTime.Minutes, defEndTime.Seconds);
                        }

                        if (i != 0)
                        {
                            pointTime = new DateTime(pointTime.Year, pointTime.Month, pointTime.Day, defStartTime.Hours, defStartTime.Minutes, defStartTime.Seconds);
                        }
                        else
                        {
                            pointTime = startTime;
                        }
                    }
                    else
                    {
                        pointTime = startTime;
                        if (timeSpan.Days == 0)
                        {
                            tmpEndTime = endTime;
                        }
                        else
                        {
                            tmpEndTime = new DateTime(pointTime.Year, pointTime.Month, pointTime.Day, defEndTime.Hours, defEndTime.Minutes, defEndTime.Seconds);
                        }
                    }

                    TimeSpan diffTime = tmpEndTime - pointTime;

                    // A piece that is empty or reversed after clipping is skipped. This happens,
                    // for example, when the whole period lies before 08:00 or ends at 08:00.
                    if (0 < diffTime.TotalMinutes)
                    {

                        //記載開始位置を導出
                        //作業開始時間を基に出力するY位置を計算する
                        //2分で1ポイント

                        double tmpStart1 = (pointTime.Hour - defStartTime.Hours) * 60 / MINUTE_SPAN;
                        // Row = ceil((hour − start hour) × 60 / 2) + ceil(minute / 2) + 5, with
                        // seconds ignored. Example: 09:15 gives 30 + 8 + 5 = row 43.
                        double tmpStart2 = pointTime.Minute / MINUTE_SPAN;
                        double startY1 = Math.Ceiling(tmpStart1);
                        double startY2 = Math.Ceiling(tmpStart2);
                        double startY = startY1 + startY2 + (Point_Y);



                        //作業終了時間を基に終了位置を導出する

                        diffTime = tmpEndTime - pointTime;
                        double tmpEnd1 = ((tmpEndTime.Hour - defStartTime.Hours) * 60) / MINUTE_SPAN;
                        double tmpEnd2 = tmpEndTime.Minute / MINUTE_SPAN;
                        double endY1 = Math.Ceiling(tmpEnd1);
                        double endY2 = Math.Ceiling(tmpEnd2);
                        // The end row is one less, so the end minute itself is not painted: 10:00
                        // gives 60 + 0 + 5 − 1 = row 64, and 23:59 gives 450 + 30 + 4 = row 484,
                        // the last row of the grid.
                        double endY = endY1 + endY2 + (Point_Y) - 1;

                        // Column for the piece's own date; throws KeyNotFoundException if that
                        // date lies outside targetDates.
                        int x = dictionaryCalendar[pointTime.Date];

                        excel.SetColorForRange(x, Convert.ToInt32(startY), x, Convert.ToInt32(endY), color);
                    }

                    CheckCancel();
                }

                // The returned Rectangle is always empty; OutPut relies only on the painting.
                return new Rectangle();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Halves round upward as floor(x × 10^d + 0.5) / 10^d, so 2.5 with 0 digits gives 3,
        /// whereas Math.Round by default rounds it to even.
        /// </summary>
        public double RoundOff(double roundValue, int digits)
        {
            double d = Math.Pow(10, digits);

            return Math.Floor(roundValue * d + 0.5) / d;
        }
    }
}
