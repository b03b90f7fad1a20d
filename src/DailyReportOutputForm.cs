/*
 * Lets a user pick a staff member, or an all-staff entry, and a date, turns the date into a
 * Monday-to-Sunday week, and passes the chosen staff records and the week to
 * DailyReportOutputProgressForm as a modal dialog. Load fills the combo from the staff list plus
 * an int.MaxValue entry and preselects the login user. The output click tests for that
 * int.MaxValue value to decide between loading every staff record and loading one. Closing from
 * the back button, the window frame or a failed Load goes through a Yes/No prompt, and Yes ends
 * the message loop.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace DailyReportOutput
{
    /// <summary>
    /// 日報出力フォーム
    /// </summary>
    public partial class DailyReportOutputForm : Form
    {
        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DailyReportOutputForm()
        {
            this.InitializeComponent();
        }

        private void DailyReportOutputForm_Load(object sender, EventArgs e)
        {
            try
            {
                // バージョンは標題に表示
                this.Text = string.Format("{0} [Rev {1}]",
                    this.Text, CommonClassLib.Globals.InitParam.VERSION);
                // 表示位置調整
                this.AutoScroll = true;
                this.AutoScrollPosition = new System.Drawing.Point(0, 0);

                // 項目を、初期化します
                this.grpAll.Clear();



                // 社員データリストに、登録されている退社年月日が設定されていない人を登録
                var staffs = new List<CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType>();
                foreach (var elem in CommonProcessLib.Process.StaffInfo.GetWithoutGoOffWorkDay())
                {
                    staffs.Add(elem.Get社員());
                }

                // 全員用を追加（全員用は名前だけ設定で、他は何も設定されていない状態）
                staffs.Add(new CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType(int.MaxValue,
                    null, null, null, null, null, null, null, "全員", null, null, null, null));

                // 社員名リスト初期化
                this.drpTargetUser.Create(staffs.ToArray(), false);

                // ログインユーザを記憶しておく
                string default_id = CommonProcessLib.Types.LoginUserData.getID().ToString();

                // The login user's ID is matched as a string against the combo items; if it is not
                // among them, this step selects nothing.
                if (this.drpTargetUser.ItemExist(default_id))
                {   // ユーザが存在すれば
                    // 記憶しておいたユーザを選択
                    this.drpTargetUser.ItemSelect(default_id);
                }

                // 管理者じゃなければリストコントロールを操作不可にする
                if (!CommonProcessLib.Types.LoginUserData.StaffData.Get社員情報().権限コード.Equals("1"))
                {
                    // A non-administrator stays on the entry selected above, so they can output
                    // only that entry.
                    this.drpTargetUser.Enabled = false;
                }

                // 初期値は今日
                this.dtpTargetDate.Value = DateTime.Now;
            }
            catch (Exception ex)
            {
                // Close here raises FormClosing, so after a setup error the user still gets the
                // exit prompt; answering No leaves the form open, only partly set up.
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        private void DailyReportOutputForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The form has KeyPreview set, so it sees Enter before the focused control and
                // turns it into a forward Tab move.
                if (e.KeyCode == Keys.Enter)
                    this.ProcessTabKey(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void DailyReportOutputForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 終了確認メッセージボックス表示
                string message = this.LblTitile.Text.Trim() + "を終了しますか？";
                // The default button is No (Button2), so pressing Enter on this prompt cancels the
                // close.
                DialogResult request = MessageBox.Show(message, Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

                // 終了の場合は終了。キャンセルの場合はイベント処理を行わない。
                if (request == DialogResult.Yes)
                {
                    // ExitThread ends this thread's message loop, which makes Application.Run in
                    // Main return.
                    Application.ExitThread();
                    base.Dispose(); // ※ここで、本フォームを破棄
                }
                else
                {
                    e.Cancel = true; // 本フォームの破棄をキャンセル
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

            }
        }
        #endregion

        #region 処理

        private void btnOutput_Click(object sender, EventArgs e)
        {
            // The date picker's Value is nullable; reading .Value on an empty picker throws, and
            // that lands in the catch below like any other failure.
            try
            {
                // 一時ファイルを削除
                string tempdir = System.IO.Directory.GetCurrentDirectory() + FixedNumber.FixedNumberClass.FILE_PATH_TEMP;
                // All files in the temp folder under the working directory are deleted before each
                // output; a null result skips the loop.
                string[] files = CommonProcessLib.Control.Operation.FileOperation.GetFiles(tempdir);
                if (files != null)
                {
                    foreach (string filename in files)
                    {
                        CommonProcessLib.Control.Operation.FileOperation.Delete(filename);
                    }
                }

                // 日付取得
                DateTime date = this.dtpTargetDate.Value.Value;
                // 週の始めと終わりを日付から取得する
                CommonClassLib.Types.Range<DateTime> target_date = new CommonClassLib.Types.Range<DateTime>();
                // 日曜日は前の月曜日から始まる週として扱う
                int days = 1 - (int)date.DayOfWeek;
                // DayOfWeek runs from Sunday=0 to Saturday=6, so 1 - DayOfWeek is 0 for Monday and
                // negative for later days; only Sunday gives +1, which becomes -6. For example, a
                // Thursday gives -3, so the range runs from the previous Monday to the next
                // Sunday.
                if (days > 0)
                {
                    days -= 7;
                }
                target_date.Start = date.AddDays(days);
                // End is Start plus six days, giving seven dates with both ends included; both
                // keep the picker's time of day.
                target_date.End = date.AddDays(days).AddDays(6);

                {
                    // 確認ダイアログを表示
                    string message = string.Format("■  {0}の{1}～{2}の日報を出力します。",
                        this.drpTargetUser.SelectedItem.Name,
                        target_date.Start.ToString("MM月dd日"),
                        target_date.End.ToString("MM月dd日"));

                    // Cancelling returns before any staff data is loaded, but the temp files are
                    // already deleted.
                    DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    // 「OK」が選択されていない場合は条件一覧へ戻る
                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                }

                // 指定した人の、指定した日の日報
                var staffs = new List<CommonClassLib.Types.Db.Tables.PostgreSQL.社員マスターTableDataSetType>();
                int user_id = System.Convert.ToInt32(this.drpTargetUser.SelectedItem.Id);
                // int.MaxValue is the ID given to the 全員 entry in Load, so it takes every record
                // GetDatas returns instead of a single lookup.
                if (user_id == int.MaxValue)
                {
                    foreach (var elem in CommonProcessLib.Process.StaffInfo.GetDatas())
                    {
                        staffs.Add(elem.Get社員());
                    }
                }
                else
                {
                    CommonProcessLib.Types.StaffData data = CommonProcessLib.Process.StaffInfo.GetData(user_id);
                    staffs.Add(data.Get社員());
                }
                DailyReportOutputProgressForm frm =
                    new DailyReportOutputProgressForm(this.drpTargetUser.SelectedItem.Name,
                        staffs, target_date);
                // ShowDialog blocks this form until the progress dialog closes.
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }




        #endregion

        #region その他
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the back button also asks for confirmation and ends the
            // application on Yes.
            this.Close();
        }

        #endregion


    }
}
