/*
 * Reads the process master: either all processes in process-ID order, or one process by ID, giving
 * null when that ID is not registered.
 */
using System.Collections.Generic;
using System.Linq;

using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工程マスターの検索
    /// </summary>
    public static class WorkMasterInfo
    {
        /// <summary>
        /// 全工程（工程ID順）
        /// </summary>
        public static List<工程マスターTableDataSetType> GetDatas()
        {
            return TableRows.Select<工程マスターTableDataSetType>("SELECT 工程ID, 工程名, 色ID FROM 工程マスター ORDER BY 工程ID");
        }

        /// <summary>
        /// 工程IDの工程（なければ null）
        /// </summary>
        public static 工程マスターTableDataSetType GetData(int 工程ID)
        {
            // The ID is bound as @p0 rather than written into the SQL text.
            return TableRows.Select<工程マスターTableDataSetType>(
                "SELECT 工程ID, 工程名, 色ID FROM 工程マスター WHERE 工程ID = @p0", 工程ID).FirstOrDefault();
        }
    }
}
