/*
 * Holds one colour master row: colour ID, section code and colour name.
 */
namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 色マスターの行（色名は System.Drawing.Color.FromName の名前）
    /// </summary>
    public class 色マスターTableDataSetType
    {
        public string 色ID { get; set; }
        public string 区分 { get; set; }
        public string 色名 { get; set; }
    }
}
