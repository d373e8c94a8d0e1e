/*
 * Presents document collections as a pick list in a dialog and exposes the chosen one through
 * SelectedDocumentCollectionInfo. The constructors chain down to the protected one, which hides
 * the list's editing, reload and menu buttons and sends grid double-clicks to confirm the dialog.
 * When the form is shown, the list is bound either generally or for one project, passing the
 * create-authorisation flag, and is then positioned on the requested id. Confirming adds the
 * selected id to the main form's recent collections, when a main form exists, before the base
 * dialog completes.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI {
  public class FormDocumentCollectionSelect : FormBaseDialog {
    #region Fields
    private IProjectDriveInfo m_projectInfo;
    private Guid m_idToSelect;
    private bool m_requireCanCreateAuthorisation;
    #endregion

    #region Controls
    private CtlDocumentCollectionList ctlDocumentCollectionList;
    private IContainer components = null;
    #endregion

    #region Constructors

    protected FormDocumentCollectionSelect() {
      InitializeComponent();
      ctlDocumentCollectionList.btnNew.Visible = false;
      ctlDocumentCollectionList.btnEdit.Visible = false;
      ctlDocumentCollectionList.btnDelete.Visible = false;
      ctlDocumentCollectionList.lblSpacer1.Visible = false;
      ctlDocumentCollectionList.btnReload.Visible = false;
      ctlDocumentCollectionList.lblSpacer2.Visible = false;
      ctlDocumentCollectionList.btnShowDocumentList.Visible = false;
      ctlDocumentCollectionList.btnMenuMore.Visible = false;

      // The list's own double-click subscription is removed before this form's handler is
      // attached, so a left double-click on a data row confirms the dialog instead of running the
      // list's handler.
      ctlDocumentCollectionList.UnsubscribeGridCellMouseDoubleClick();
      ctlDocumentCollectionList.grid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(OnGridCellMouseDoubleClick);
    }

    public FormDocumentCollectionSelect(bool requireCanCreateAuthorisation):this() {
      m_requireCanCreateAuthorisation = requireCanCreateAuthorisation;
    }

    public FormDocumentCollectionSelect(Guid idToSelect, bool requireCanCreateAuthorisation = false) : this(requireCanCreateAuthorisation) {
      m_idToSelect = idToSelect;
    }

    public FormDocumentCollectionSelect(IProjectDriveInfo projectInfo, bool requireCanCreateAuthorisation = false) : this(requireCanCreateAuthorisation) {
      m_projectInfo = projectInfo;
      m_requireCanCreateAuthorisation = requireCanCreateAuthorisation;
      // Only project-scoped selection sets the list's owner group to All.
      ctlDocumentCollectionList.OwnerGroup = OwnerGroup.All;
    }

    protected override async void OnShown(EventArgs e) {
      base.OnShown(e);
      await this.EnsureTopMostAsync(100);
      this.BeforeLoading(true);
      // A null project chooses the general binding; otherwise the list is bound to that project.
      // Both calls are awaited before positioning, so the rows are loaded when SetPosition looks
      // for m_idToSelect.
      if(m_projectInfo==null)
        await ctlDocumentCollectionList.BindUIAsync(m_requireCanCreateAuthorisation);
      else
        await ctlDocumentCollectionList.BindUIProjectAsync(m_projectInfo,m_requireCanCreateAuthorisation);
      ctlDocumentCollectionList.bindList.SetPosition(m_idToSelect);
      this.AfterLoading(true);
      ctlDocumentCollectionList.OnShown();
    }
    #endregion

    #region LoadingIcon
    protected override void SetIcon() {
      base.SetIcon(Resources.DocumentCollection16);
    }
    #endregion

    #region Public properties
    private void OnGridCellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e){
      if (!e.IsMouseButtonLeftAndRowIndexData())
        return;
      // The returned task is not awaited, so the handler returns while OKAsync is still running.
      var _ = OKAsync();
    }

    public DocumentCollectionInfo SelectedDocumentCollectionInfo{
      get{
        return ctlDocumentCollectionList.SelectedDocumentCollectionInfo;
      }
    }
    #endregion

    #region OK / Cancel
    protected override Task OKAsync() {
      var item = SelectedDocumentCollectionInfo;
      // With no row selected nothing is recorded, but the dialog still confirms through the base
      // call.
      if (item != null) {
        if(FormMain.InstanceExists)
          FormMain.Instance.AddRecentDocumentCollection(item.Id);
      }
      return base.OKAsync();
    }
    #endregion

    #region Disposal
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Designer
    private void InitializeComponent() {
      this.ctlDocumentCollectionList = new RalnoVel.TelriRex.WindowsUI.CtlDocumentCollectionList();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.ctlDocumentCollectionList);
      this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
      this.pnlMain.Size = new System.Drawing.Size(964, 646);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
      // 
      // ctlDocumentCollectionList
      // 
      this.ctlDocumentCollectionList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlDocumentCollectionList.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.ctlDocumentCollectionList.IsGridFooterVisible = false;
      this.ctlDocumentCollectionList.Location = new System.Drawing.Point(6, 6);
      this.ctlDocumentCollectionList.Name = "ctlDocumentCollectionList";
      this.ctlDocumentCollectionList.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.ctlDocumentCollectionList.Size = new System.Drawing.Size(952, 640);
      this.ctlDocumentCollectionList.TabIndex = 1;
      // 
      // FormDocumentCollectionSelect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(964, 681);
      this.MinimumSize = new System.Drawing.Size(640, 480);
      this.Name = "FormDocumentCollectionSelect";
      this.Text = "Select Document Collection";
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
