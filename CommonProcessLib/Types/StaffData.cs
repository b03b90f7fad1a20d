/*
 * Wraps one staff master row and looks up that staff member's permission row on request.
 */
using System.Linq;

using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib.Process;

namespace CommonProcessLib.Types
{
    /// <summary>
    /// 社員一人分のデータ
    /// </summary>
    public class StaffData
    {
        private readonly 社員マスターTableDataSetType 社員;

        public StaffData(社員マスターTableDataSetType 社員)
        {
            this.社員 = 社員;
        }

        public 社員マスターTableDataSetType Get社員()
        {
            return this.社員;
        }

        /// <summary>
        /// 社員情報（行がなければ null）
        /// </summary>
        public 社員情報TableDataSetType Get社員情報()
        {
            // Each call runs a new query with no caching, and a staff member without a permission
            // row gets null.
            return TableRows.Select<社員情報TableDataSetType>(
                "SELECT 社員ID, 権限コード FROM 社員情報 WHERE 社員ID = @p0", this.社員.社員ID).FirstOrDefault();
        }
    }
}
