namespace Dravidor.Windows
{
    partial class FormStringEditMultiline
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
            this.txtTextBox = new System.Windows.Forms.TxtTextBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlTextBoxCaseChanger = new Dravidor.Windows.CtlTextBoxCaseChanger();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.lblCharacterCount = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.lblCharacterCount);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            this.pnlBottomBaseDialog.Controls.SetChildIndex(this.lblCharacterCount, 0);
            // 
            // txtTextBox
            // 
            this.txtTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTextBox.Editable = true;
            this.txtTextBox.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtTextBox.Location = new System.Drawing.Point(12, 0);
            this.txtTextBox.Multiline = true;
            this.txtTextBox.Name = "txtTextBox";
            this.txtTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTextBox.Size = new System.Drawing.Size(760, 482);
            this.txtTextBox.TabIndex = 0;
            this.txtTextBox.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlTextBoxCaseChanger);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(12, 12, 12, 3);
            this.pnlTop.Size = new System.Drawing.Size(784, 38);
            this.pnlTop.TabIndex = 1;
            // 
            // ctlTextBoxCaseChanger
            // 
            this.ctlTextBoxCaseChanger.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTextBoxCaseChanger.Location = new System.Drawing.Point(12, 12);
            this.ctlTextBoxCaseChanger.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChanger.Name = "ctlTextBoxCaseChanger";
            this.ctlTextBoxCaseChanger.Size = new System.Drawing.Size(23, 23);
            this.ctlTextBoxCaseChanger.TabIndex = 0;
            this.ctlTextBoxCaseChanger.TextBox = this.txtTextBox;
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.txtTextBox);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 38);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlFill.Size = new System.Drawing.Size(784, 488);
            this.pnlFill.TabIndex = 1;
            // 
            // lblCharacterCount
            // 
            this.lblCharacterCount.AutoSize = true;
            this.lblCharacterCount.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCharacterCount.Location = new System.Drawing.Point(9, 4);
            this.lblCharacterCount.Name = "lblCharacterCount";
            this.lblCharacterCount.Size = new System.Drawing.Size(61, 15);
            this.lblCharacterCount.TabIndex = 0;
            this.lblCharacterCount.Text = "characters";
            // 
            // FormStringEditMultiline
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "FormStringEditMultiline";
            this.ShowIcon = false;
            this.Text = "Edit";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlBottomBaseDialog.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.pnlFill.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
