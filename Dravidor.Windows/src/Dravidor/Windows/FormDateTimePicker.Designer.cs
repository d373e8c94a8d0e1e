#pragma warning disable 1591

namespace Dravidor.Windows
{
    partial class FormDateTimePicker
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlDate = new System.Windows.Forms.DateTimePicker();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDate);
            this.pnlMain.Size = new System.Drawing.Size(296, 77);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 77);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(296, 35);
            // 
            // ctlDate
            // 
            this.ctlDate.CustomFormat = " ddd, d MMM yyyy  h:mm tt";
            this.ctlDate.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ctlDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctlDate.Location = new System.Drawing.Point(18, 18);
            this.ctlDate.Name = "ctlDate";
            this.ctlDate.Size = new System.Drawing.Size(260, 29);
            this.ctlDate.TabIndex = 0;
            // 
            // FormDateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 112);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDateTimePicker";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Date";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker ctlDate;
    }
}

#pragma warning restore 1591
