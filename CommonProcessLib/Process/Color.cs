/*
 * Queries the colour master with bound parameters. It returns either all colours of one section in
 * colour-ID order, or the single match for a colour ID and section.
 */
using System.Collections.Generic;
using System.Linq;

using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 色マスターの検索
    /// </summary>
    public static class Color
    {
        /// <summary>
        /// 区分の色（色ID順）
        /// </summary>
        public static List<色マスターTableDataSetType> GetDataBySection(string 区分)
        {
            return TableRows.Select<色マスターTableDataSetType>(
                "SELECT 色ID, 区分, 色名 FROM 色マスター WHERE 区分 = @p0 ORDER BY 色ID", 区分);
        }

        /// <summary>
        /// 色IDと区分の色（なければ null）
        /// </summary>
        public static 色マスターTableDataSetType GetData(string 色ID, string 区分)
        {
            // If several rows match, the first one returned is used; if none match, the result is
            // null.
            return TableRows.Select<色マスターTableDataSetType>(
                "SELECT 色ID, 区分, 色名 FROM 色マスター WHERE 色ID = @p0 AND 区分 = @p1", 色ID, 区分).FirstOrDefault();
        }
    }
}
