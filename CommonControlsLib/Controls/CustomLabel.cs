/*
 * Switches a label's foreground between a normal colour and an emphasis colour. Each of the three
 * property setters reapplies the colour, so the properties can be set in any order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 強調表示できるラベル
    /// </summary>
    public class CustomLabel : Label
    {
        private bool emphasis;
        /// <summary>
        /// Both colours start black, so emphasis shows no difference until one of them is changed.
        /// </summary>
        private Color emphasisForeColor = Color.Black;
        private Color normalForeColor = Color.Black;

        /// <summary>
        /// グループの Clear でテキストを消すか
        /// </summary>
        public bool ClearTextWithCleared { get; set; }

        public bool Emphasis
        {
            get { return this.emphasis; }
            set { this.emphasis = value; this.ApplyForeColor(); }
        }

        public Color EmphasisForeColor
        {
            get { return this.emphasisForeColor; }
            set { this.emphasisForeColor = value; this.ApplyForeColor(); }
        }

        public Color NormalForeColor
        {
            get { return this.normalForeColor; }
            set { this.normalForeColor = value; this.ApplyForeColor(); }
        }

        private void ApplyForeColor()
        {
            // A ForeColor set directly on the label is overwritten the next time any of the three
            // properties is set.
            this.ForeColor = this.emphasis ? this.emphasisForeColor : this.normalForeColor;
        }
    }
}
