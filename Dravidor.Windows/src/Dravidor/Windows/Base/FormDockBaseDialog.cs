/*
 * Dialog form base that can be docked in a WeifenLuo DockPanel. It builds a DockContentHandler
 * after InitializeComponent, with GetPersistString as the callback used to save the layout, and
 * Show(dockPanel) passes the panel to it. IDockContent is not declared here, only the DockHandler
 * property; the form-text suffix is turned off.
 */
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Windows.Base;

public class FormDockBaseDialog : FormBaseDialog {
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public DockContentHandler DockHandler { get; private set; }

    private System.ComponentModel.IContainer components = null;

    public FormDockBaseDialog() {
        InitializeComponent();
        DockHandler = new DockContentHandler(this, GetPersistString);
    }

    public override bool UseFormTextSuffix => false;

    public void Show(DockPanel dockPanel) => DockHandler.Show(dockPanel);

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        #region this.components
        components = new System.ComponentModel.Container();
        #endregion
        AutoScaleMode = AutoScaleMode.Font;
        Text = "FormDockBaseDialog";
    }

    #endregion
}
