namespace DailyReportOutput
{
    partial class DailyReportOutputProgressForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyReportOutputProgressForm));
            this.grpAll = new CommonControlsLib.Controls.CustomGroupBox();
            this.barProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new CommonControlsLib.Controls.CustomLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAll
            // 
            this.grpAll.BackColor = System.Drawing.Color.LightBlue;
            this.grpAll.Controls.Add(this.barProgress);
            this.grpAll.Controls.Add(this.lblProgress);
            this.grpAll.Controls.Add(this.btnCancel);
            this.grpAll.Location = new System.Drawing.Point(4, -1);
            this.grpAll.Name = "grpAll";
            this.grpAll.Size = new System.Drawing.Size(388, 209);
            this.grpAll.TabIndex = 5;
            this.grpAll.TabStop = false;
            // 
            // barProgress
            // 
            this.barProgress.Location = new System.Drawing.Point(39, 73);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(311, 23);
            this.barProgress.TabIndex = 6;
            // 
            // lblProgress
            // 
            this.lblProgress.ClearTextWithCleared = false;
            this.lblProgress.Emphasis = false;
            this.lblProgress.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProgress.Location = new System.Drawing.Point(36, 47);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.NormalForeColor = System.Drawing.Color.Black;
            this.lblProgress.Size = new System.Drawing.Size(66, 23);
            this.lblProgress.TabIndex = 9;
            this.lblProgress.Text = "出力中...";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(145, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 41);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "中止";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DailyReportOutputProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(396, 214);
            this.ControlBox = false;
            this.Controls.Add(this.grpAll);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DailyReportOutputProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日報出力画面";
            this.Load += new System.EventHandler(this.DailyReportOutputProgressForm_Load);
            this.Shown += new System.EventHandler(this.DailyReportOutputProgressForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DailyReportOutputProgressForm_FormClosing);
            this.grpAll.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private CommonControlsLib.Controls.CustomGroupBox grpAll;
        private CommonControlsLib.Controls.CustomLabel lblProgress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar barProgress;
    }
}
