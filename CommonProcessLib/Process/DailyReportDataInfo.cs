/*
 * Fetches one staff member's daily report rows whose start time falls within a range.
 */
using System;
using System.Collections.Generic;

using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 日報データの検索
    /// </summary>
    public static class DailyReportDataInfo
    {
        /// <summary>
        /// 社員の、開始時刻が start から end まで（両端を含む）の日報（開始時刻順）
        /// </summary>
        public static List<日報データテーブルTableDataSetType> GetDatasBy(int 社員ID, DateTime start, DateTime end)
        {
            return TableRows.Select<日報データテーブルTableDataSetType>(
                "SELECT 社員ID, 工程ID, 開始時刻, 終了時刻 FROM 日報データテーブル " +
                "WHERE 社員ID = @p0 AND 開始時刻 BETWEEN @p1 AND @p2 ORDER BY 開始時刻", 社員ID, start, end);
        }
    }
}
