namespace RalnoVel.TelriRex.WindowsUI;

partial class CtlRecentDocumentCollections
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlMain = new System.Windows.Forms.Panel();
        this.SuspendLayout();
        // 
        // pnlMain
        // 
        this.pnlMain.AutoScroll = true;
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlMain.Location = new System.Drawing.Point( 0, 0 );
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size( 150, 150 );
        this.pnlMain.TabIndex = 1;
        // 
        // CtlRecentDocumentCollections
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add( this.pnlMain );
        this.Name = "CtlRecentDocumentCollections";
        this.ResumeLayout( false );
    }

    #endregion

    private System.Windows.Forms.Panel pnlMain;
}
