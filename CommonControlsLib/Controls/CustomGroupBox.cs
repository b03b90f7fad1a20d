/*
 * Resets the group's direct child controls: flagged custom labels lose their text, and custom
 * combo boxes lose all their items, including any blank one.
 */
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 項目をまとめて初期化できるグループボックス
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        /// <summary>
        /// グループ内の項目を空に戻します。
        /// </summary>
        public void Clear()
        {
            // Only direct children are visited, so controls nested in a panel inside the group are
            // left as they are, as are controls of every other type.
            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                var label = control as CustomLabel;
                if (label != null && label.ClearTextWithCleared)
                {
                    label.Text = string.Empty;
                }
                var comboBox = control as CustomComboBox;
                if (comboBox != null)
                {
                    comboBox.Items.Clear();
                }
            }
        }
    }
}
