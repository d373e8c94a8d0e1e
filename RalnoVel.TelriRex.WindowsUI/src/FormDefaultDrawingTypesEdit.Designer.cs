using System.ComponentModel;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormDefaultDrawingTypesEdit
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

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
			this.ctlDrawingTypesEdit = new CtlDrawingTypesEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlButtons0.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.AllowNew = true;
			// The item type, not the list type: Mono's BindingSource takes a list type given here as its
			// item type, and the site plot settings source below looks its DataMember up on the item.
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingType);
			// 
			// pnlButtons1
			// 
			this.pnlButtons1.Size = new System.Drawing.Size(450, 0);
			// 
			// pnlButtons0
			// 
			this.pnlButtons0.Location = new System.Drawing.Point(6, 6);
			this.pnlButtons0.Size = new System.Drawing.Size(612, 0);
			this.pnlButtons0.Visible = false;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlDrawingTypesEdit);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 6, 6, 3);
			this.pnlMain.Size = new System.Drawing.Size(624, 739);
			this.pnlMain.Controls.SetChildIndex(this.pnlButtons0, 0);
			this.pnlMain.Controls.SetChildIndex(this.ctlDrawingTypesEdit, 0);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 739);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(624, 35);
			// 
			// ctlDrawingTypesEdit
			// 
			this.ctlDrawingTypesEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlDrawingTypesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlDrawingTypesEdit.ISortOrderList = null;
			this.ctlDrawingTypesEdit.Location = new System.Drawing.Point(6, 6);
			this.ctlDrawingTypesEdit.Name = "ctlDrawingTypesEdit";
			this.ctlDrawingTypesEdit.Size = new System.Drawing.Size(612, 730);
			this.ctlDrawingTypesEdit.Sorted = null;
			this.ctlDrawingTypesEdit.TabIndex = 0;
			// 
			// FormDefaultDrawingTypesEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(624, 774);
			this.Name = "FormDefaultDrawingTypesEdit";
			this.ShowIcon = false;
			this.Text = "Drawing types";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlButtons0.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private CtlDrawingTypesEdit ctlDrawingTypesEdit;
	}
}
