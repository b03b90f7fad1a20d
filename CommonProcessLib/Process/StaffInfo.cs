/*
 * Reads staff master rows through one shared column list and wraps each row in StaffData. It can
 * fetch one staff member by ID, all staff without a leave date, or everyone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib.Types;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 社員の検索
    /// </summary>
    public static class StaffInfo
    {
        /// <summary>
        /// The trailing space lets a WHERE or ORDER BY clause be appended directly.
        /// </summary>
        private const string SELECT = "SELECT 社員ID, 社員コード, 姓, 名, 姓カナ, 名カナ, 入社年月日, 退社年月日, 氏名, 氏名カナ, 部署コード, 電話番号, メールアドレス FROM 社員マスター ";

        /// <summary>
        /// 社員IDの社員（いなければ例外）
        /// </summary>
        public static StaffData GetData(int 社員ID)
        {
            var rows = TableRows.Select<社員マスターTableDataSetType>(SELECT + "WHERE 社員ID = @p0", 社員ID);
            if (rows.Count == 0)
            {
                throw new Exception(string.Format("社員ID {0} の社員は登録されていません。", 社員ID));
            }
            // If several rows share the ID, the first one returned is used.
            return new StaffData(rows[0]);
        }

        /// <summary>
        /// 退社年月日が設定されていない社員（社員ID順）
        /// </summary>
        public static List<StaffData> GetWithoutGoOffWorkDay()
        {
            // Any leave date, even one in the future, excludes the staff member.
            return TableRows.Select<社員マスターTableDataSetType>(SELECT + "WHERE 退社年月日 IS NULL ORDER BY 社員ID")
                .Select(row => new StaffData(row)).ToList();
        }

        /// <summary>
        /// 全社員（社員ID順）
        /// </summary>
        public static List<StaffData> GetDatas()
        {
            return TableRows.Select<社員マスターTableDataSetType>(SELECT + "ORDER BY 社員ID")
                .Select(row => new StaffData(row)).ToList();
        }
    }
}
