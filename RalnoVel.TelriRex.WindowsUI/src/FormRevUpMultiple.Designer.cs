using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormRevUpMultiple
	{
		#region Component Designer generated code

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabDrawings = new System.Windows.Forms.TabPage();
			this.ctlDrawingsGridSelectable = new RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable();
			this.bindList = new System.Windows.Forms.BindingSource( this.components );
			( (System.ComponentModel.ISupportInitialize)( this.ewiProvider ) ).BeginInit();
			this.tabs.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.bindRevUpManager ) ).BeginInit();
			this.tabDrawings.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.bindList ) ).BeginInit();
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tabs.Controls.Add( this.tabDrawings );
			this.tabs.Size = new System.Drawing.Size( 786, 669 );
			this.tabs.SelectedIndexChanged += new System.EventHandler( this.OnTabsSelectedIndexChanged );
			this.tabs.Controls.SetChildIndex( this.tabDrawings, 0 );
			this.tabs.Controls.SetChildIndex( this.tabRevisionNotes, 0 );
			// 
			// pnlBelowPlot
			// 
			this.pnlBelowPlot.Size = new System.Drawing.Size( 772, 41 );
			// 
			// pnlBelowRevUpTo
			// 
			this.pnlBelowRevUpTo.Size = new System.Drawing.Size(772, 29);
			// 
			// pnlAboveRevUpTo
			// 
			this.pnlAboveRevUpTo.Size = new System.Drawing.Size(772, 29);
			// 
			// pnlBelowPublicIssue
			// 
			this.pnlBelowPublicIssue.Size = new System.Drawing.Size(772, 29);
			// 
			// tabRevisionNotes
			// 
			this.tabRevisionNotes.Size = new System.Drawing.Size( 778, 621 );
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size( 972, 675 );
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 675);
			// 
			// tabDrawings
			// 
			this.tabDrawings.Controls.Add( this.ctlDrawingsGridSelectable );
			this.tabDrawings.Location = new System.Drawing.Point( 4, 24 );
			this.tabDrawings.Name = "tabDrawings";
			this.tabDrawings.Padding = new System.Windows.Forms.Padding( 0, 6, 6, 0 );
			this.tabDrawings.Size = new System.Drawing.Size( 778, 641 );
			this.tabDrawings.TabIndex = 1;
			this.tabDrawings.Text = "Drawings";
			// 
			// ctlDrawingsGridSelectable
			// 
			this.ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlDrawingsGridSelectable.Location = new System.Drawing.Point( 0, 6 );
			this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
			this.ctlDrawingsGridSelectable.Padding = new System.Windows.Forms.Padding( 6, 6, 6, 0 );
			this.ctlDrawingsGridSelectable.Size = new System.Drawing.Size( 772, 635 );
			this.ctlDrawingsGridSelectable.TabIndex = 0;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingInfo);
			// 
			// FormRevUpMultiple
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 972, 710 );
			this.MinimumSize = new System.Drawing.Size( 656, 548 );
			this.Name = "FormRevUpMultiple";
			this.Text = "Rev Up Multiple Drawings";
			( (System.ComponentModel.ISupportInitialize)( this.ewiProvider ) ).EndInit();
			this.tabs.ResumeLayout(false);
			( (System.ComponentModel.ISupportInitialize)( this.bindRevUpManager ) ).EndInit();
			this.tabDrawings.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.bindList ) ).EndInit();
			this.ResumeLayout(false);

		}

		private CtlDrawingsGridSelectable ctlDrawingsGridSelectable;
		private SearchBox searchBox;
		private GridSelectable grid;
		private Dravidor.Business.FilterableBindingList<Business.DrawingInfo> m_filterIsRedundant;
		private TabPage tabDrawings;
		private BindingSource bindList;

		#endregion
	}
}
