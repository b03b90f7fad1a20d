/*
 * Holds one staff master row, with one property per column of the same name. The full name and its
 * kana are stored fields of their own and are not built here from the family and given names.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 社員マスターの行
    /// </summary>
    public class 社員マスターTableDataSetType
    {
        public int 社員ID { get; set; }
        public string 社員コード { get; set; }
        public string 姓 { get; set; }
        public string 名 { get; set; }
        public string 姓カナ { get; set; }
        public string 名カナ { get; set; }
        public DateTime? 入社年月日 { get; set; }
        public DateTime? 退社年月日 { get; set; }
        public string 氏名 { get; set; }
        public string 氏名カナ { get; set; }
        public string 部署コード { get; set; }
        public string 電話番号 { get; set; }
        public string メールアドレス { get; set; }

        /// <summary>
        /// The parameterless constructor lets generic code such as TableRows.Select, which requires
        /// new(), create an empty row and fill it one property at a time.
        /// </summary>
        public 社員マスターTableDataSetType()
        {
        }

        /// <summary>
        /// Copies each argument to the property of the same name, in column order.
        /// </summary>
        public 社員マスターTableDataSetType(int 社員ID, string 社員コード, string 姓, string 名, string 姓カナ, string 名カナ,
            DateTime? 入社年月日, DateTime? 退社年月日, string 氏名, string 氏名カナ, string 部署コード, string 電話番号, string メールアドレス)
        {
            this.社員ID = 社員ID;
            this.社員コード = 社員コード;
            this.姓 = 姓;
            this.名 = 名;
            this.姓カナ = 姓カナ;
            this.名カナ = 名カナ;
            this.入社年月日 = 入社年月日;
            this.退社年月日 = 退社年月日;
            this.氏名 = 氏名;
            this.氏名カナ = 氏名カナ;
            this.部署コード = 部署コード;
            this.電話番号 = 電話番号;
            this.メールアドレス = メールアドレス;
        }
    }
}
