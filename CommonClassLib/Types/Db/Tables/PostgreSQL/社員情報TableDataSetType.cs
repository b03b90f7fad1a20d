/*
 * Pairs a staff ID with that staff member's permission code.
 */
namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 社員情報の行（権限コード "1" は管理者）
    /// </summary>
    public class 社員情報TableDataSetType
    {
        public int 社員ID { get; set; }
        public string 権限コード { get; set; }
    }
}
