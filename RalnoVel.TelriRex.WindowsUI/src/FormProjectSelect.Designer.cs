namespace RalnoVel.TelriRex.WindowsUI
{
  partial class FormProjectSelect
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
      this.ctlProjectList = new RalnoVel.TelriRex.WindowsUI.CtlProjectList();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.ctlProjectList);
      this.pnlMain.Size = new System.Drawing.Size(784, 526);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
      // 
      // ctlProjectList
      // 
      this.ctlProjectList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlProjectList.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlProjectList.IsBtnDeleteVisible = false;
      this.ctlProjectList.IsBtnEditVisible = false;
      this.ctlProjectList.IsBtnNewVisible = false;
      this.ctlProjectList.IsBtnReloadListVisible = false;
      this.ctlProjectList.IsBtnStartPageVisible = false;
      this.ctlProjectList.IsGridFooterVisible = false;
      this.ctlProjectList.IsLblSpacerRefreshVisible = false;
      this.ctlProjectList.IsLblSpacerShowArchivedVisible = false;
      this.ctlProjectList.Location = new System.Drawing.Point(0, 0);
      this.ctlProjectList.Name = "ctlProjectList";
      this.ctlProjectList.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
      this.ctlProjectList.Size = new System.Drawing.Size(784, 526);
      this.ctlProjectList.TabIndex = 0;
      // 
      // FormProjectSelect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(784, 561);
      this.MinimumSize = new System.Drawing.Size(640, 480);
      this.Name = "FormProjectSelect";
      this.Text = "Select Project";
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private CtlProjectList ctlProjectList;
  }
}
