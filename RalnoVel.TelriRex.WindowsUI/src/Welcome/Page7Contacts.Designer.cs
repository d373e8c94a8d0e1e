namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
  partial class Page7Contacts
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.bindOperators = new System.Windows.Forms.BindingSource(this.components);
      this.grid = new Dravidor.Windows.Grid();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.btnEdit = new System.Windows.Forms.BtnButton();
      this.btnAdd = new System.Windows.Forms.BtnButton();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.lblBlurb = new System.Windows.Forms.LblLabel();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      this.pnlContent.SuspendLayout();
      this.pnlBlurb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindOperators)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.pnlTop.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.ContactInfo);
      // 
      // pnlContent
      // 
      this.pnlContent.Controls.Add(this.pnlGrid);
      this.pnlContent.Controls.Add(this.pnlTop);
      // 
      // pnlBlurb
      // 
      this.pnlBlurb.Controls.Add(this.lblBlurb);
      // 
      // grid
      // 
      this.grid.AllowUserToOrderColumns = false;
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(12, 0);
      this.grid.Name = "grid";
      this.grid.Size = new System.Drawing.Size(616, 266);
      this.grid.TabIndex = 0;
      this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.btnEdit);
      this.pnlTop.Controls.Add(this.btnAdd);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(640, 47);
      this.pnlTop.TabIndex = 0;
      // 
      // btnEdit
      // 
      this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
      this.btnEdit.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.btnEdit.Location = new System.Drawing.Point(218, 12);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(200, 29);
      this.btnEdit.TabIndex = 4;
      this.btnEdit.Text = "Edit contact";
      this.btnEdit.UseVisualStyleBackColor = false;
      this.btnEdit.Click += new System.EventHandler(this.EditContact);
      // 
      // btnAdd
      // 
      this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
      this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.btnAdd.Location = new System.Drawing.Point(12, 12);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(200, 29);
      this.btnAdd.TabIndex = 3;
      this.btnAdd.Text = "Add a contact";
      this.btnAdd.UseVisualStyleBackColor = false;
      this.btnAdd.Click += new System.EventHandler(this.AddContact);
      // 
      // pnlGrid
      // 
      this.pnlGrid.Controls.Add(this.grid);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.Location = new System.Drawing.Point(0, 47);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
      this.pnlGrid.Size = new System.Drawing.Size(640, 272);
      this.pnlGrid.TabIndex = 1;
      // 
      // lblBlurb
      // 
      this.lblBlurb.AutoSize = true;
      this.lblBlurb.Location = new System.Drawing.Point(9, 15);
      this.lblBlurb.Name = "lblBlurb";
      this.lblBlurb.Size = new System.Drawing.Size(287, 45);
      this.lblBlurb.TabIndex = 1;
      this.lblBlurb.Text = "Set up a contact for each of the people in your office.\r\n\r\nYou can also add or edit contacts later.";
      // 
      // Page7Contacts
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "Page6Contacts";
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      this.pnlContent.ResumeLayout(false);
      this.pnlBlurb.ResumeLayout(false);
      this.pnlBlurb.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindOperators)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.pnlTop.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.BindingSource bindOperators;
    private Dravidor.Windows.Grid grid;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Panel pnlGrid;
    private System.Windows.Forms.BtnButton btnAdd;
    private System.Windows.Forms.BtnButton btnEdit;
    private System.Windows.Forms.LblLabel lblBlurb;
  }
}
