using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static CommonClassLib.Globals;
using CommonClassLib.Types;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib.Controls;
using CommonProcessLib;
using CommonProcessLib.Process;
using CommonProcessLib.ExcelOutput;

namespace DailyReportOutput
{
    public partial class DailyReportOutputProgressForm : Form
    {
        /// <summary>
        /// Display name of the target person. It is used only in the output file name.
        /// </summary>
        protected String targetUser = null;
        protected List<社員マスターTableDataSetType> users = null;
        /// <summary>
        /// Inclusive date range. Only the date part of Start and End is used to pick the calendar
        /// columns.
        /// </summary>
        protected Range<DateTime> targetDates = new Range<DateTime>();

        private DailyReportExeclOutPut excelOutPut = null;

        /// <summary>
        /// Set by 中止. It is handed on to the exporter when 中止 comes before the exporter exists.
        /// </summary>
        private volatile Boolean isCancel = false;

        /// <summary>
        /// Used with Invoke so the worker thread can marshal progress updates onto the UI thread.
        /// </summary>
        private delegate void AsyncCall(int value);
        private delegate void AsyncMaxCall(int value);
        private delegate void FormClose();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DailyReportOutputProgressForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// プロセスバー制御
        /// </summary>
        public void progressBar(int value)
        {
            // Once the dialog has been closed there is no handle to Invoke on.
            if (this.barProgress.InvokeRequired == true && this.barProgress.IsHandleCreated)
            {
                //マルチスレッドから呼ばれた場合の処理
                AsyncCall ad = new AsyncCall(this.progressBar);
                // Invoke blocks the worker thread until the UI thread has applied the update.
                this.Invoke(ad, value);
            }
            else
            {
                //シングルスレッドから呼ばれた場合の処理
                barProgress.Value += value;
            }
        }

        /// <summary>
        /// プロセスバー制御
        /// </summary>
        public void progressBarMax(int value)
        {
            // Once the dialog has been closed there is no handle to Invoke on.
            if (this.barProgress.InvokeRequired == true && this.barProgress.IsHandleCreated)
            {
                //マルチスレッドから呼ばれた場合の処理
                AsyncMaxCall ad = new AsyncMaxCall(this.progressBarMax);
                this.Invoke(ad, value);
            }
            else
            {
                //シングルスレッドから呼ばれた場合の処理
                barProgress.Maximum = value;
            }
        }

        /// <summary>
        /// フォーム閉じる
        /// </summary>
        public void formClose()
        {
            // Once the dialog has been closed there is no handle to Invoke on.
            if (this.InvokeRequired == true && this.IsHandleCreated)
            {
                //マルチスレッドから呼ばれた場合の処理
                FormClose fc = new FormClose(this.formClose);
                this.Invoke(fc);
            }
            else
            {
                //シングルスレッドから呼ばれた場合の処理
                Close();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="users"></param>
        public DailyReportOutputProgressForm(String targetUser, List<社員マスターTableDataSetType> users, Range<DateTime> targetDates)
        {
            InitializeComponent();
            this.targetUser = targetUser;
            this.users = users;
            this.targetDates = targetDates;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void DailyReportOutputProgressForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = string.Format("{0} [Rev {1}]", this.Text, InitParam.VERSION);

                barProgress.Value = 0;

            }
            catch (Exception ex)
            {
                // 処理を終了する
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// フォームクローズ
        /// </summary>
        private void DailyReportOutputProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                // 処理を終了する
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 取消ボタン押下
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only raises the flag. The worker thread stops at its next CheckCancel by
                // throwing, and OutputReport then shows the cancel message and closes the form.
                // While rows are still being fetched there is no exporter yet; OutputReport hands
                // the flag on once it has made one.
                isCancel = true;
                excelOutPut?.SetIsCancel();

                this.Close();
            }
            catch (Exception ex)
            {
                // 処理を終了する
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs on the background thread started in Shown. It gathers each person's log rows and
        /// the task-to-colour map, then builds the workbook. Every error is shown in a message box,
        /// and the form always closes afterwards.
        /// </summary>
        protected void OutputReport()
        {
            try
            {
                // Extends the end to 23:59:59 so rows from the whole last day are fetched.
                DateTime endDate = new DateTime(targetDates.End.Year, targetDates.End.Month, targetDates.End.Day, 23, 59, 59);
                //対象者ごとの集計データの作成
                Dictionary<int, List<日報データテーブルTableDataSetType>> dictionaryDatas = new Dictionary<int, List<日報データテーブルTableDataSetType>>();
                SortedList<int, 色マスターTableDataSetType> dictionaryColor = new SortedList<int, 色マスターTableDataSetType>();

                foreach (社員マスターTableDataSetType user in users)
                {
                    //対象者ごとのデータを取得
                    List<日報データテーブルTableDataSetType> dailyDatas = DailyReportDataInfo.GetDatasBy(user.社員ID, targetDates.Start.Date, endDate);

                    //対象者IDと日報集計データを紐づける。
                    dictionaryDatas.Add(user.社員ID, dailyDatas);
                }

                //色マスターよりセルの色情報を取得する。
                List<色マスターTableDataSetType> colors = Color.GetDataBySection("0");

                List<工程マスターTableDataSetType> works = WorkMasterInfo.GetDatas();


                //対象の工程IDと色IDを関連付ける
                SortedList<string, 色マスターTableDataSetType> dicCommon = new SortedList<string, 色マスターTableDataSetType>();
                foreach (色マスターTableDataSetType color in colors)
                {
                    dicCommon.Add(color.色ID, color);
                }

                // Each colour is given to every task in works that uses it.
                foreach (string colorId in dicCommon.Keys)
                {
                    色マスターTableDataSetType color = dicCommon[colorId];
                    for (int cnt = 0; cnt < works.Count; cnt++)
                    {
                        工程マスターTableDataSetType work = works[cnt];
                        if (work.色ID == color.色ID)
                        {
                            dictionaryColor.Add(work.工程ID, color);
                        }
                    }
                }

                //色情報が存在しない場合は処理を中断する
                if (dictionaryColor.Count == 0)
                {
                    string message = string.Format("色マスターより色情報が存在しない為、処理を中断しました。\r\nデータを追加してください");
                    throw new Exception(message);
                }

                // The grid spans 08:00 to 23:59. Times outside it are clipped to these bounds when
                // cells are coloured.
                excelOutPut = new DailyReportExeclOutPut(dictionaryDatas, dictionaryColor, barProgress, targetDates, targetUser, new TimeSpan(8, 0, 0), new TimeSpan(23, 59, 0), this);
                if (isCancel)
                {
                    excelOutPut.SetIsCancel();
                }

                excelOutPut.OutPutData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                formClose();
            }
        }

        private void DailyReportOutputProgressForm_Shown(object sender, EventArgs e)
        {
            // Runs on a separate thread so the dialog stays responsive and its stop button can be
            // pressed during the export.
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(OutputReport));

            th.Start();
        }
    }

    /// <summary>
    /// Thrown by CheckCancel when the user stops the export. OutPutData turns it into a plain
    /// Exception carrying the same message.
    /// </summary>
    public class CancelException : Exception
    {
        public CancelException(string Message) : base(Message)
        {
        }
        public CancelException(string Message, Exception innerException) : base(Message, innerException)
        {
        }
    }
}
