/*
 * Holds one process master row: its ID, its name and the colour ID it refers to.
 */
namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工程マスターの行
    /// </summary>
    public class 工程マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public string 工程名 { get; set; }
        public string 色ID { get; set; }
    }
}
