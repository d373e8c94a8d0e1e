using System.ComponentModel;

namespace Dravidor.Windows
{
	partial class SearchBox
	{	
		System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.components = new Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.txtSearch = new System.Windows.Forms.TxtCue();
			this.pnlBorder = new System.Windows.Forms.Panel();
			this.pnlInner = new System.Windows.Forms.Panel();
			this.pnlTextBox = new System.Windows.Forms.Panel();
			this.btnClear = new System.Windows.Forms.BtnLightweight();
			this.lblSearch = new System.Windows.Forms.LblLabel();
			this.btnMenu = new Dravidor.Windows.CtlSelectableStrings();
			this.pnlBorder.SuspendLayout();
			this.pnlInner.SuspendLayout();
			this.pnlTextBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtSearch
			// 
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSearch.Cue = "Search";
			this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSearch.Editable = true;
			this.txtSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.txtSearch.ForeColor = System.Drawing.SystemColors.GrayText;
			this.txtSearch.Location = new System.Drawing.Point(5, 2);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(162, 16);
			this.txtSearch.TabIndex = 0;
			toolTip.SetToolTip(this.txtSearch, "Type to search");
			this.txtSearch.Click += new System.EventHandler(this.OnTextChanged);
			this.txtSearch.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnTextPreviewKeyDown);
			// 
			// pnlBorder
			// 
			this.pnlBorder.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlBorder.Controls.Add(this.pnlInner);
			this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBorder.Location = new System.Drawing.Point(0, 0);
			this.pnlBorder.Name = "pnlBorder";
			this.pnlBorder.Padding = new System.Windows.Forms.Padding(1);
			this.pnlBorder.Size = new System.Drawing.Size(230, 23);
			this.pnlBorder.TabIndex = 1;
			// 
			// pnlInner
			// 
			this.pnlInner.BackColor = System.Drawing.SystemColors.Window;
			this.pnlInner.Controls.Add(this.pnlTextBox);
			this.pnlInner.Controls.Add(this.btnClear);
			this.pnlInner.Controls.Add(this.lblSearch);
			this.pnlInner.Controls.Add(this.btnMenu);
			this.pnlInner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInner.Location = new System.Drawing.Point(1, 1);
			this.pnlInner.Name = "pnlInner";
			this.pnlInner.Size = new System.Drawing.Size(228, 21);
			this.pnlInner.TabIndex = 0;
			// 
			// pnlTextBox
			// 
			this.pnlTextBox.Controls.Add(this.txtSearch);
			this.pnlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTextBox.Location = new System.Drawing.Point(0, 0);
			this.pnlTextBox.Name = "pnlTextBox";
			this.pnlTextBox.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
			this.pnlTextBox.Size = new System.Drawing.Size(167, 21);
			this.pnlTextBox.TabIndex = 5;
			// 
			// btnClear
			// 
			this.btnClear.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClear.Image = global::Dravidor.Windows.Properties.Resources.Close16;
			this.btnClear.IsLightweight = true;
			this.btnClear.Location = new System.Drawing.Point(167, 0);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(23, 21);
			this.btnClear.TabIndex = 1;
			this.btnClear.Click += new System.EventHandler(this.Clear);
			// 
			// lblSearch
			// 
			this.lblSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblSearch.Image = global::Dravidor.Windows.Properties.Resources.Search16;
			this.lblSearch.Location = new System.Drawing.Point(190, 0);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(23, 21);
			this.lblSearch.TabIndex = 2;
			// 
			// btnMenu
			// 
			this.btnMenu.AlignRight = true;
			this.btnMenu.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.btnMenu.Location = new System.Drawing.Point(213, 0);
			this.btnMenu.Name = "btnMenu";
			this.btnMenu.Size = new System.Drawing.Size(15, 21);
			this.btnMenu.TabIndex = 2;
			this.btnMenu.TabStop = false;
			// 
			// SearchBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Controls.Add(this.pnlBorder);
			this.MinimumSize = new System.Drawing.Size(100, 23);
			this.Name = "SearchBox";
			this.Size = new System.Drawing.Size(230, 23);
			this.Enter += new System.EventHandler(this.OnSearchBoxEnter);
			this.Leave += new System.EventHandler(this.OnSearchBoxLeave);
			this.pnlBorder.ResumeLayout(false);
			this.pnlInner.ResumeLayout(false);
			this.pnlTextBox.ResumeLayout(false);
			this.pnlTextBox.PerformLayout();
			this.ResumeLayout(false);

		}				
		
		System.Windows.Forms.LblLabel lblSearch;
		System.Windows.Forms.ToolTip toolTip;
		System.Windows.Forms.TxtCue txtSearch;
		System.Windows.Forms.Panel pnlInner;
		System.Windows.Forms.Panel pnlBorder;
		System.Windows.Forms.Panel pnlTextBox;
		Dravidor.Windows.CtlSelectableStrings btnMenu;
		System.Windows.Forms.BtnLightweight btnClear;
	}
}
