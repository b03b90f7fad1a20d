/*
 * Starts the application: Main enables visual styles and runs DailyReportOutputForm only if
 * startup returns true. Startup reads the init file beside the executable, builds the shared
 * accessor from those settings, and stores the staff record for the ID in the first command-line
 * argument as the login user, which the form reads in Load.
 */
using System;

using System.Windows.Forms;

namespace DailyReportOutput
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Application_Startup()) Application.Run(new DailyReportOutputForm());
        }
        /// <summary>
        /// アプリケーション初期化処理
        /// </summary>
        /// <returns>初期化成功なら真</returns>
        private static bool Application_Startup()
        {
            try
            {
                // 初期化ファイル（本体と同じフォルダにあるファイル）
                // カレントフォルダは、設定を変更する可能性があるので、
                // 基準とならない。
                string fileName = System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetEntryAssembly().Location) +
                    "\\" + CommonClassLib.Globals.InitFileName;

                // 初期設定値の取得
                CommonClassLib.Globals.InitParam = new CommonClassLib.Initialize.InitializingInfo(fileName);
                // The settings must be read before the accessor is built from them.
                CommonClassLib.Globals.InitParam.Read();

                // アクセサ・クラス初期化
                CommonClassLib.Globals.Accessor = new CommonClassLib.Accessor.Accessor(CommonClassLib.Globals.InitParam);

                // 引数チェック
                // 引数は社員ＩＤ
                string[] arg = Environment.GetCommandLineArgs();
                // GetCommandLineArgs puts the program path at index 0, so a length of 1 means no
                // ID was passed; a non-numeric ID makes int.Parse throw, which is also shown and
                // returns false.
                if (arg.Length == 1)
                {
                    // 引数がなければ処理を終了
                    throw new Exception("ログイン画面から起動して下さい。");
                }
                // ログインユーザをグローバルに登録
                CommonProcessLib.Types.LoginUserData.StaffData = CommonProcessLib.Process.StaffInfo.GetData(int.Parse(arg[1]));

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
    }
}
