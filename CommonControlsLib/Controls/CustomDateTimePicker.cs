/*
 * Extends the date picker with a few flags, a format choice and a nullable Value. The setter of
 * that Value ignores null, so this property can never make the shown date empty.
 */
using System;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 日付入力
    /// </summary>
    public class CustomDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// 日付の表示形式
        /// </summary>
        public enum OriginalFormatForDateValues
        {
            年月日,
        }

        private OriginalFormatForDateValues originalFormatForDate;

        public bool CheckOfNotInput { get; set; }
        public bool NullValueSupport { get; set; }
        public string Role { get; set; }

        public OriginalFormatForDateValues OriginalFormatForDate
        {
            get { return this.originalFormatForDate; }
            set
            {
                this.originalFormatForDate = value;
                // Every enum value sets this same year-month-day pattern, and the pattern takes
                // effect only while Format is Custom.
                this.CustomFormat = "yyyy年MM月dd日";
            }
        }

        public new DateTime? Value
        {
            // The getter never returns null, because the base value is always a date.
            get { return base.Value; }
            set
            {
                if (value.HasValue)
                {
                    base.Value = value.Value;
                }
            }
        }
    }
}
