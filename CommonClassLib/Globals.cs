namespace CommonClassLib
{
    /// <summary>
    /// アプリケーション全体で共有する値
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// 初期化ファイル名（本体と同じフォルダに置く）
        /// </summary>
        public const string InitFileName = "Initialize.ini";

        /// <summary>
        /// 初期設定値
        /// </summary>
        public static Initialize.InitializingInfo InitParam { get; set; }

        /// <summary>
        /// データベース・アクセサ
        /// </summary>
        public static global::CommonClassLib.Accessor.Accessor Accessor { get; set; }
    }
}
