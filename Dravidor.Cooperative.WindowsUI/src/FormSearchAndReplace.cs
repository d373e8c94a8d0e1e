/*
 * Collects a find text, a replacement text and a case rule, but does no searching itself; callers
 * read FindWhat, ReplaceWith and StringComparison once it closes.
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Asks what to find, what to replace it with and whether the case must match.
	/// </summary>
	public class FormSearchAndReplace : FormBaseDialog
	{
		private LblLabel lblFindWhat;
		private TxtTextBox txtFindWhat;
		private LblLabel lblReplaceWith;
		private TxtTextBox txtReplaceWith;
		private ChkCheckBox chkMatchCase;

		public FormSearchAndReplace()
		{
			InitializeComponent();
		}

		public override bool UseFormTextSuffix => false;

		public string FindWhat
		{
			get { return txtFindWhat.Text; }
			// A null value is stored as an empty string.
			set { txtFindWhat.Text = value ?? string.Empty; }
		}

		public string ReplaceWith
		{
			get { return txtReplaceWith.Text; }
			set { txtReplaceWith.Text = value ?? string.Empty; }
		}

		/// <summary>
		/// Matching case when Match case is ticked, else ignoring case.
		/// </summary>
		public StringComparison StringComparison
		{
			// Both choices compare using the current culture; only case sensitivity changes.
			get { return chkMatchCase.Checked ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase; }
		}

		private void InitializeComponent()
		{
			this.lblFindWhat = new System.Windows.Forms.LblLabel();
			this.txtFindWhat = new System.Windows.Forms.TxtTextBox();
			this.lblReplaceWith = new System.Windows.Forms.LblLabel();
			this.txtReplaceWith = new System.Windows.Forms.TxtTextBox();
			this.chkMatchCase = new System.Windows.Forms.ChkCheckBox();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.chkMatchCase);
			this.pnlMain.Controls.Add(this.txtReplaceWith);
			this.pnlMain.Controls.Add(this.lblReplaceWith);
			this.pnlMain.Controls.Add(this.txtFindWhat);
			this.pnlMain.Controls.Add(this.lblFindWhat);
			this.pnlMain.Size = new System.Drawing.Size(404, 110);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 110);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(404, 35);
			// 
			// lblFindWhat
			// 
			this.lblFindWhat.AutoSize = true;
			this.lblFindWhat.Location = new System.Drawing.Point(12, 15);
			this.lblFindWhat.Name = "lblFindWhat";
			this.lblFindWhat.TabIndex = 0;
			this.lblFindWhat.Text = "Fi&nd what:";
			// 
			// txtFindWhat
			// 
			this.txtFindWhat.Location = new System.Drawing.Point(120, 12);
			this.txtFindWhat.Name = "txtFindWhat";
			this.txtFindWhat.Size = new System.Drawing.Size(270, 23);
			this.txtFindWhat.TabIndex = 1;
			// 
			// lblReplaceWith
			// 
			this.lblReplaceWith.AutoSize = true;
			this.lblReplaceWith.Location = new System.Drawing.Point(12, 44);
			this.lblReplaceWith.Name = "lblReplaceWith";
			this.lblReplaceWith.TabIndex = 2;
			this.lblReplaceWith.Text = "Re&place with:";
			// 
			// txtReplaceWith
			// 
			this.txtReplaceWith.Location = new System.Drawing.Point(120, 41);
			this.txtReplaceWith.Name = "txtReplaceWith";
			this.txtReplaceWith.Size = new System.Drawing.Size(270, 23);
			this.txtReplaceWith.TabIndex = 3;
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.AutoSize = true;
			this.chkMatchCase.Location = new System.Drawing.Point(120, 72);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.TabIndex = 4;
			this.chkMatchCase.Text = "Match &case";
			// 
			// FormSearchAndReplace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(404, 145);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSearchAndReplace";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search and Replace";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
