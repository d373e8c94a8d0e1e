/*
 * Shows a read-only two-column grid of rev up warnings, bound through a BindingSource, under a
 * label that names the target revision type. The public constructor fills both, and the column
 * widths are set once the form is on screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Lists the warnings of a rev up (drawing number and warning) before the drawings are raised
	/// to the new revision type. OK goes ahead; Cancel returns to the rev up dialog.
	/// </summary>
	public class FormRevUpTypeWarnings : FormBaseDialog
	{
		protected FormRevUpTypeWarnings()
		{
			InitializeComponent();
		}

		public FormRevUpTypeWarnings(RevUpType newRevisionType, RevUpTypeWarnings warnings) : this()
		{
			lblInstruction.Text = "Check these drawings before they are raised to " + newRevisionType.GetFriendlyName() + ":";
			bindWarnings.DataSource = warnings;
			SetOKText("&Continue");
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Column sizes are set here, after the form is shown, so they are measured against the
			// rows already bound in the constructor.
			grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells();
		}

		#region Windows Form Designer generated code

		private IContainer components = null;
		private LblLabel lblInstruction;
		private Grid grid;
		private BindingSource bindWarnings;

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
			this.components = new Container();
			this.lblInstruction = new LblLabel();
			this.grid = new Grid();
			this.bindWarnings = new BindingSource(this.components);
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.bindWarnings)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInstruction
			// 
			this.lblInstruction.Dock = DockStyle.Top;
			this.lblInstruction.Name = "lblInstruction";
			this.lblInstruction.Padding = new Padding(0, 0, 0, 6);
			this.lblInstruction.Size = new Size(600, 27);
			this.lblInstruction.TabIndex = 0;
			// 
			// grid
			// 
			this.grid.AutoGenerateColumns = false;
			this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(RevUpTypeWarning.Number), HeaderText = StringsBiz.Number, ReadOnly = true });
			this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(RevUpTypeWarning.Warning), HeaderText = "Warning", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
			this.grid.DataSource = this.bindWarnings;
			this.grid.Dock = DockStyle.Fill;
			this.grid.DoNotLoadSettings = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.TabIndex = 1;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grid);
			this.pnlMain.Controls.Add(this.lblInstruction);
			this.pnlMain.Padding = new Padding(12);
			// 
			// FormRevUpTypeWarnings
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(640, 400);
			this.Name = "FormRevUpTypeWarnings";
			this.Text = "Rev Up Warnings";
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.bindWarnings)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
