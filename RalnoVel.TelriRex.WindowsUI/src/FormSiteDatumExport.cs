/*
 * Runs a dialog where the user picks millimetres or metres and an output folder for exporting site
 * points, by editing a SiteDatumExportOption. The constructor builds the controls and binds the
 * two radio buttons and the folder browser to the option's properties through bindObject. The
 * option itself is created only when the form is shown, seeded from the project folder, put into
 * an edit level and set as both BusinessObject and the binding source. RebindUIAsync ends that
 * edit by applying or cancelling it, and binds a fresh option when asked to or when that step
 * throws.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormSiteDatumExport : FormBaseEdit
  {
    private LblLabel lblUnits;
    private CtlRadioButton ctlIsUnitMillimetres;
    private CtlRadioButton ctlIsUnitMetres;
    private CtlFileFolderBrowser ctlFolder;
    private LblLabel lblFolder;

    /// <summary>
    /// Given to NewSiteDatumExportOption on every BindUI, so a rebind starts again from the project
    /// folder's default.
    /// </summary>
    private string? m_projectFolder = null;

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The bindings made here attach only to the binding source, and the real object arrives later
    /// in BindUI.
    /// </summary>
    protected FormSiteDatumExport()
    {
      InitializeComponent();

      SetUpBindings();
    }

    public FormSiteDatumExport(string? projectFolder)
      : this()
    {
      m_projectFolder = projectFolder;
    }

    private void SetUpBindings()
    {
      ctlIsUnitMillimetres.Bind(bindObject, SiteDatumExportOption.IsUnitMillimetresProperty);
      ctlIsUnitMetres.Bind(bindObject, SiteDatumExportOption.IsUnitMetresProperty);
      ctlFolder.Bind(bindObject, SiteDatumExportOption.FolderProperty);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if (!DesignMode) BackColor = UISettings.TryGetThemeColour();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // Loading waits until the form is shown because the public constructor sets m_projectFolder
      // only after this() has run.
      if (DesignMode) return;

      BeforeLoading();
      BindUI();
      AfterLoading();
    }

    protected override void SetFormTextWithBusinessObject() { }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Nullable", "CS8603:Possible null reference return.", Justification = "<Pending>")]
    public SiteDatumExportOption SiteDatumExportOption => BusinessObject as SiteDatumExportOption;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "object is nullable")]
    private void BindUI()
    {
      SiteDatumExportOption option = SiteDatumExportOption.NewSiteDatumExportOption(m_projectFolder);
      option.BeginEdit();

      BusinessObject = option;
      bindObject.DataSource = option;
    }

    protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
    {
      bool success = false;

      // List change events stay off while unbinding and applying, so the controls do not refresh
      // part way through.
      bindObject.RaiseListChangedEvents = false;

      try
      {
        bindObject.Unbind(saveObject);

        var exportOption = this.SiteDatumExportOption;

        // ApplyEdit keeps the values entered since BeginEdit, and CancelEdit restores the values
        // the option had when BindUI opened the edit.
        if (saveObject) exportOption.ApplyEdit();
        else exportOption.CancelEdit();
        success = true;
      }
      finally
      {
        // If Unbind or the edit call throws, success stays false and a new option is bound, while
        // the exception still propagates past the return.
        if (rebind || !success) BindUI();
        bindObject.RaiseListChangedEvents = true;
        // Resetting after events are turned back on makes the controls read the new object.
        if (rebind || !success) bindObject.ResetBindings(false);
      }

      return Task.FromResult(success);
    }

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
      this.lblUnits = new System.Windows.Forms.LblLabel();
      this.ctlIsUnitMillimetres = new System.Windows.Forms.CtlRadioButton();
      this.ctlIsUnitMetres = new System.Windows.Forms.CtlRadioButton();
      this.ctlFolder = new Dravidor.Windows.CtlFileFolderBrowser();
      this.lblFolder = new System.Windows.Forms.LblLabel();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.WindowsUI.SiteDatumExportOption);
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.ctlFolder);
      this.pnlMain.Controls.Add(this.lblFolder);
      this.pnlMain.Controls.Add(this.ctlIsUnitMetres);
      this.pnlMain.Controls.Add(this.ctlIsUnitMillimetres);
      this.pnlMain.Controls.Add(this.lblUnits);
      this.pnlMain.Size = new System.Drawing.Size(451, 148);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 148);
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(451, 35);
      // 
      // lblUnits
      // 
      this.lblUnits.AutoSize = true;
      this.lblUnits.Location = new System.Drawing.Point(9, 9);
      this.lblUnits.Name = "lblUnits";
      this.lblUnits.Size = new System.Drawing.Size(37, 15);
      this.lblUnits.TabIndex = 0;
      this.lblUnits.Text = "Units:";
      // 
      // ctlIsUnitMillimetres
      // 
      this.ctlIsUnitMillimetres.AutoSize = true;
      this.ctlIsUnitMillimetres.Location = new System.Drawing.Point(12, 27);
      this.ctlIsUnitMillimetres.Name = "ctlIsUnitMillimetres";
      this.ctlIsUnitMillimetres.Size = new System.Drawing.Size(84, 19);
      this.ctlIsUnitMillimetres.TabIndex = 1;
      this.ctlIsUnitMillimetres.TabStop = true;
      this.ctlIsUnitMillimetres.Text = "Millimetres";
      this.ctlIsUnitMillimetres.UseVisualStyleBackColor = true;
      // 
      // ctlIsUnitMetres
      // 
      this.ctlIsUnitMetres.AutoSize = true;
      this.ctlIsUnitMetres.Location = new System.Drawing.Point(12, 52);
      this.ctlIsUnitMetres.Name = "ctlIsUnitMetres";
      this.ctlIsUnitMetres.Size = new System.Drawing.Size(61, 19);
      this.ctlIsUnitMetres.TabIndex = 2;
      this.ctlIsUnitMetres.TabStop = true;
      this.ctlIsUnitMetres.Text = "Metres";
      this.ctlIsUnitMetres.UseVisualStyleBackColor = true;
      // 
      // ctlFolder
      // 
      this.ctlFolder.ErrorProvider = this.ewiProvider;
      this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlFolder.Location = new System.Drawing.Point(12, 98);
      this.ctlFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.ctlFolder.Name = "ctlFolder";
      this.ctlFolder.Size = new System.Drawing.Size(439, 38);
      this.ctlFolder.TabIndex = 4;
      this.ctlFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
      // 
      // lblFolder
      // 
      this.lblFolder.AutoSize = true;
      this.lblFolder.Location = new System.Drawing.Point(9, 80);
      this.lblFolder.Name = "lblFolder";
      this.lblFolder.Size = new System.Drawing.Size(43, 15);
      this.lblFolder.TabIndex = 3;
      this.lblFolder.Text = "Folder:";
      // 
      // FormSiteDatumExport
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(451, 183);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSiteDatumExport";
      this.ShowIcon = false;
      this.Text = "Export Site Points by Datum";
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
