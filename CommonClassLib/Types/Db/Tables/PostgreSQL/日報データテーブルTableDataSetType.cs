/*
 * Holds one daily report row: staff ID, process ID, and start and end times that may be null.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 日報データテーブルの行
    /// </summary>
    public class 日報データテーブルTableDataSetType
    {
        public int 社員ID { get; set; }
        public int 工程ID { get; set; }
        public DateTime? 開始時刻 { get; set; }
        public DateTime? 終了時刻 { get; set; }
    }
}
