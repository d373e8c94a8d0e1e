namespace RalnoVel.TelriRex.WindowsUI;
partial class CtlRecentEmailBoxes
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
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region "Component Designer generated code"

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        pnlMain = new System.Windows.Forms.Panel();
        SuspendLayout();
        // 
        // pnlMain
        // 
        pnlMain.AutoScroll = true;
        pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlMain.Location = new System.Drawing.Point(0, 0);
        pnlMain.Name = "pnlMain";
        pnlMain.Size = new System.Drawing.Size(150, 150);
        pnlMain.TabIndex = 1;
        // 
        // CtlRecentEmailBoxes
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(pnlMain);
        Name = "CtlRecentEmailBoxes";
        ResumeLayout(false);
    }
    #endregion
    private System.Windows.Forms.Panel pnlMain;
}
