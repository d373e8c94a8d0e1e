/*
 * Shows a one-field dialog preloaded with a start number. When the dialog appears, the field is
 * focused and its text selected, so typing replaces it. Enter accepts through OKOnEnterKeyUp, and
 * the caller reads Number after the dialog closes.
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// Asks for the number that the first of several items gets; the caller numbers the others
    /// after it (NumberGenerator). An empty Number means no numbering.
    /// </summary>
    public class FormNumberGenerator : FormBaseDialog
    {
        private LblLabel lblNumber;
        private TxtTextBox txtNumber;

        /// <summary>
        /// Only subclasses and the string constructor can call this constructor.
        /// </summary>
        protected FormNumberGenerator()
        {
            InitializeComponent();
            OKOnEnterKeyUp = true;
        }

        public FormNumberGenerator(string startNumber)
            : this()
        {
            // A null start number shows an empty field.
            txtNumber.Text = startNumber ?? string.Empty;
        }

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }

        /// <summary>
        /// The first number, trimmed.
        /// </summary>
        public string Number
        {
            // Input that is only whitespace gives an empty string.
            get { return txtNumber.Text.Trim(); }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtNumber.Focus();
            txtNumber.SelectAll();
        }

        /// <summary>
        /// Resizes pnlMain and pnlBottomBaseDialog, which the base constructor has already created
        /// before this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtNumber);
            this.pnlMain.Controls.Add(this.lblNumber);
            this.pnlMain.Size = new System.Drawing.Size(384, 76);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 76);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(384, 35);
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(12, 15);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "First number:";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(12, 36);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(360, 23);
            this.txtNumber.TabIndex = 1;
            // 
            // FormNumberGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 111);
            this.Name = "FormNumberGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Number Generator";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
