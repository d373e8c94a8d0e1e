/*
 * Edits a ProjectTemplate in a tabbed form. The first tab holds its name and description, three
 * tabs each host a child edit control for its jobs, document collections or email boxes, and an
 * info tab shows its id read-only. The constructors build the controls and wire the bindings, and
 * OnShown loads the template by id when none was passed in. BindUI binds the template and its
 * three lists to binding sources owned by the child controls. RebindUIAsync unbinds all four
 * sources, then saves or cancels, and rebinds when asked to or when the operation did not
 * complete.
 */
using Csla;
using Csla.Core;
using Dravidor.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edits one ProjectTemplate. It is either passed in ready to edit, or given by id and loaded
    /// when the form is first shown.
    /// </summary>
    public class FormProjectTemplateEdit : FormDockBaseEdit
    {
    #region Properties

      /// <summary>
      /// Set only by the id constructor and read only by TryLoadProjectTemplateAsync, which runs
      /// when no template was passed in.
      /// </summary>
      private Guid m_id;
      private TabControl tabs;
      private TabPage tabProjectTemplate;
      private TabPage tabJobs;
      private TxtTextBox txtDescription;
      private LblLabel lbDescription;
      private TxtTextBox txtName;
      private LblLabel lblName;
      private Panel pnlDocumentCollection;
      private ToolTip toolTip;
      private IContainer components = null;
      #endregion // Properties

      /// <summary>
      /// InitializeComponent must run first, because SetUpBindings reaches the child edit controls
      /// it creates.
      /// </summary>
      protected FormProjectTemplateEdit()
      {
        InitializeComponent();

        NextControls.Add(txtName);
        NextControls.Add(txtDescription);

        SetUpBindings();

        // Subscribed after InitializeComponent, so the SelectedIndex assignment made there does
        // not reach this handler.
        tabs.SelectedIndexChanged += OnTabsSelectedIndexChanged;
      }

      public FormProjectTemplateEdit(System.Guid projectTemplateId): 
        this()
      {
        // Nothing is loaded here; OnShown loads the template with this id once the form appears.
        m_id = projectTemplateId;
      }

      public FormProjectTemplateEdit(ProjectTemplate projectTemplate)
        : this()
      {
        BusinessObject = projectTemplate;
      }

      private void SetUpBindings()
      {
        txtName.Bind(bindObject, ProjectTemplate.NameProperty);
        // Whether the name can be edited follows the template's CanEditName property instead of
        // being fixed on the control.
        txtName.BindEditable(bindObject, ProjectTemplate.CanEditNameProperty);
        txtDescription.Bind(bindObject, ProjectTemplate.DescriptionProperty);
        // Shown on the Info tab, where txtId is read-only and not editable.
        txtId.Bind(bindObject, ProjectTemplate.IdProperty);

        // Changes in any child list raise OnCurrentItemChanged, just as edits to the template
        // itself do.
        bindJobs.ListChanged += OnCurrentItemChanged;
        bindDocumentCollections.ListChanged += OnCurrentItemChanged;
        bindEmailBoxes.ListChanged += OnCurrentItemChanged;
      }

      protected override async void OnShown(EventArgs e)
      {
        base.OnShown(e);
        if (DesignMode)
          return;

        BeforeLoading();
        // A template passed to the constructor is used as is; only the id constructor loads one
        // here.
        if (ProjectTemplate == null)
          await TryLoadProjectTemplateAsync();
        // After a failed load this binds to types, so the form opens empty instead of throwing.
        BindUI();
        AfterLoading();
        // Focus moves to the name only for a new template; an existing template or a failed load
        // leaves focus where it was.
        if (ProjectTemplate != null && ProjectTemplate.IsNew)
          txtName.Focus();
      }


      private TabPage tabInfo;
      private Panel pnlInfo;
      private LblLabel lblId;
      private TxtTextBox txtId;
      private TabPage tabDocumentCollections;
      private TabPage tabEmailBoxes;

      /// <summary>
      /// Each child edit control is told it is shown only when its tab is selected.
      /// </summary>
      private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
      {
        TabPage tabPage = tabs.SelectedTab;
        if (tabPage == tabJobs)
          ctlJobsEdit.OnShown();
        else if (tabPage == tabDocumentCollections)
          ctlDocumentCollectionsEdit.OnShown();
        else if (tabPage == tabEmailBoxes)
          ctlEmailBoxesEdit.OnShown();
      }

      protected override void SetIcon()
      {
        SetIcon(Properties.Resources.Project16);
      }
      public override string HelpKeyword
      {
        get
        {
          return "project-template";
        }
      }

      /// <summary>
      /// Load errors are shown to the user and swallowed, leaving ProjectTemplate null.
      /// </summary>
      private async Task TryLoadProjectTemplateAsync()
      {
        try
        {
          // The await resumes on the form's thread, so BusinessObject is set on the thread that
          // owns the form.
          var mgr = await ProjectTemplate.GetProjectTemplateAsync(m_id);
          BusinessObject = mgr;
        }
        catch (Exception ex)
        {
          UIHelper.ShowLoadFailedMessage(StringsCtb.ProjectTemplate, ex);
        }
      }

      public ProjectTemplate ProjectTemplate
      {
        // Null until a template is set or loaded, and null if BusinessObject holds some other
        // type.
        get { return BusinessObject as ProjectTemplate; }
      }
      /// <summary>
      /// Created in InitializeComponent; each owns the binding source that the matching bindX
      /// property below returns.
      /// </summary>
      CtlProjectTemplateJobsEdit ctlJobsEdit;
      CtlProjectTemplateDocumentCollectionsEdit ctlDocumentCollectionsEdit;
      CtlProjectTemplateEmailBoxesEdit ctlEmailBoxesEdit;
      /// <summary>
      /// These are valid only once InitializeComponent has created the child controls.
      /// </summary>
      private BindingSource bindJobs { get { return ctlJobsEdit.bindObject; } }
      private BindingSource bindDocumentCollections { get { return ctlDocumentCollectionsEdit.bindObject; } }
      private BindingSource bindEmailBoxes { get { return ctlEmailBoxesEdit.bindObject; } }

      private void BindUI()
      {
        if (DesignMode)
          return;

        ProjectTemplate obj = ProjectTemplate;
        if (obj == null)
        {
          bindObject.DataSource = typeof(ProjectTemplate);
          bindJobs.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectTemplateJob);
          bindDocumentCollections.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectTemplateDocumentCollection);
          bindEmailBoxes.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectTemplateEmailBox);
        }
        else
        {
          // Opens the edit level that RebindUIAsync later closes with ApplyEdit or CancelEdit.
          obj.BeginEdit();
          bindObject.DataSource = obj;
          // The child sources point at the template's own lists, so edits made in the child
          // controls change those lists in place.
          bindJobs.DataSource = obj.Jobs;
          bindDocumentCollections.DataSource = obj.DocumentCollections;
          bindEmailBoxes.DataSource = obj.EmailBoxes;  
        }
      }

      protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
      {
        this.BeforeRebindUI(saveObject);
        var operationCompleted = false;
        // Events stay off until the sources are rebound, so handlers never see a half-unbound
        // state.
        bindObject.RaiseListChangedEvents = false;
        bindJobs.RaiseListChangedEvents = false;
        bindDocumentCollections.RaiseListChangedEvents = false;
        bindEmailBoxes.RaiseListChangedEvents = false;
        try
        {
          // Children are unbound before the parent, the reverse of the order BindUI binds them.
          bindEmailBoxes.Unbind(saveObject);
          bindDocumentCollections.Unbind(saveObject);
          bindJobs.Unbind(saveObject);
          bindObject.Unbind(saveObject);
          var projectTemplate = ProjectTemplate;
          if (projectTemplate == null)
            operationCompleted = !saveObject;
          else if (saveObject)
          {
            // If SaveAsync then fails, these edits stay applied, and the BindUI call below opens a
            // fresh edit level over them.
            projectTemplate.ApplyEdit();
            try
            {
              // SaveAsync returns a new instance, so the form must switch to it.
              projectTemplate = (ProjectTemplate)await projectTemplate.SaveAsync();
              BusinessObject = projectTemplate;
              // Raised only after BusinessObject already refers to the saved instance.
              ObjectEventHelper.Instance.OnObjectSaved(this, projectTemplate);
              operationCompleted = true;
            }
            catch (Exception ex)
            {
              // operationCompleted stays false, so the object is rebound below and the user can
              // keep editing.
              FormMessage.ShowError(ex);
            }
          }
          else
          {
            projectTemplate.CancelEdit();
            operationCompleted = true;
          }
        }
        finally
        {
          // Example: a successful save with rebind false sets operationCompleted true, so nothing
          // is rebound; a failed save with rebind false leaves it false, so BindUI binds the
          // unsaved object again.
          if (rebind || !operationCompleted)
            BindUI();
          // Being in finally, events come back on even when Unbind, ApplyEdit or CancelEdit
          // throws. They are re-enabled only after BindUI has finished.
          bindObject.RaiseListChangedEvents = true;
          bindJobs.RaiseListChangedEvents = true;
          bindDocumentCollections.RaiseListChangedEvents = true;
          bindEmailBoxes.RaiseListChangedEvents = true;
          if (rebind || !operationCompleted)
          {
            // Events are on again at this point, so these resets refresh the bound controls.
            // Passing false reports changed values only, not a changed schema.
            bindObject.ResetBindings(false);
            bindJobs.ResetBindings(false);
            bindDocumentCollections.ResetBindings(false);
            bindEmailBoxes.ResetBindings(false);
          }
          this.AfterRebindUI(saveObject, operationCompleted);
        }

        // True only when the save succeeded or the edit was cancelled.
        return operationCompleted;
      }

      protected override void Dispose(bool disposing)
      {
        // components owns the tooltip created in InitializeComponent.
        if (disposing && components != null)
          components.Dispose();
        base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the layout. bindObject starts typed to ProjectTemplate, so the bindings made in
      /// SetUpBindings have a type to bind to before any template exists. Tabs appear in the order
      /// they are added to tabs.Controls.
      /// </summary>
      private void InitializeComponent()
      {
        components = new Container();
        tabs = new TabControl();
        tabProjectTemplate = new TabPage();
        pnlDocumentCollection = new Panel();
        txtName = new TxtTextBox();
        lbDescription = new LblLabel();
        txtDescription = new TxtTextBox();
        lblName = new LblLabel();
        tabJobs = new TabPage();
        ctlJobsEdit = new CtlProjectTemplateJobsEdit();
        tabDocumentCollections = new TabPage();
        tabEmailBoxes = new TabPage();
        tabInfo = new TabPage();
        pnlInfo = new Panel();
        lblId = new LblLabel();
        txtId = new TxtTextBox();
        toolTip = new ToolTip(components);
        ctlDocumentCollectionsEdit = new CtlProjectTemplateDocumentCollectionsEdit();
        ctlEmailBoxesEdit = new CtlProjectTemplateEmailBoxesEdit();
        ((ISupportInitialize)bindObject).BeginInit();
        ((ISupportInitialize)ewiProvider).BeginInit();
        pnlMain.SuspendLayout();
        tabs.SuspendLayout();
        tabProjectTemplate.SuspendLayout();
        pnlDocumentCollection.SuspendLayout();
        tabJobs.SuspendLayout();
        tabDocumentCollections.SuspendLayout();
        tabEmailBoxes.SuspendLayout();
        tabInfo.SuspendLayout();
        pnlInfo.SuspendLayout();
        SuspendLayout();

        bindObject.DataSource = typeof(ProjectTemplate);

        pnlMain.Controls.Add(tabs);
        pnlMain.Padding = new Padding(12, 12, 10, 5);
        pnlMain.Size = new Size(664, 406);

        pnlBottomBaseDialog.Size = new Size(664, 35);

        tabs.Controls.Add(tabProjectTemplate);
        tabs.Controls.Add(tabJobs);
        tabs.Controls.Add(tabDocumentCollections);
        tabs.Controls.Add(tabEmailBoxes);
        tabs.Controls.Add(tabInfo);
        tabs.Dock = DockStyle.Fill;
        tabs.Location = new Point(12, 12);
        tabs.Multiline = true;
        tabs.Name = "tabs";
        tabs.SelectedIndex = 0;
        tabs.Size = new Size(642, 389);
        tabs.TabIndex = 0;

        tabProjectTemplate.Controls.Add(pnlDocumentCollection);
        tabProjectTemplate.Location = new Point(4, 24);
        tabProjectTemplate.Name = "tabProjectTemplate";
        tabProjectTemplate.Padding = new Padding(0, 2, 2, 1);
        tabProjectTemplate.Size = new Size(634, 361);
        tabProjectTemplate.TabIndex = 0;
        tabProjectTemplate.Text = "Project template";
        tabProjectTemplate.UseVisualStyleBackColor = true;

        pnlDocumentCollection.Controls.Add(txtName);
        pnlDocumentCollection.Controls.Add(lbDescription);
        pnlDocumentCollection.Controls.Add(txtDescription);
        pnlDocumentCollection.Controls.Add(lblName);
        pnlDocumentCollection.Dock = DockStyle.Fill;
        pnlDocumentCollection.Location = new Point(0, 2);
        pnlDocumentCollection.Name = "pnlDocumentCollection";
        pnlDocumentCollection.Size = new Size(632, 358);
        pnlDocumentCollection.TabIndex = 0;

        txtName.Editable = true;
        txtName.Location = new Point(170, 6);
        txtName.Margin = new Padding(3, 3, 0, 3);
        txtName.MaxLength = 50;
        txtName.Name = "txtName";
        txtName.Size = new Size(400, 23);
        txtName.TabIndex = 1;

        lbDescription.AutoSize = true;
        lbDescription.Location = new Point(3, 38);
        lbDescription.Name = "lbDescription";
        lbDescription.Size = new Size(70, 15);
        lbDescription.TabIndex = 2;
        lbDescription.Text = "Description:";

        txtDescription.Editable = true;
        txtDescription.Location = new Point(170, 35);
        txtDescription.Margin = new Padding(3, 3, 0, 3);
        txtDescription.MaxLength = 255;
        txtDescription.Name = "txtDescription";
        txtDescription.Size = new Size(400, 23);
        txtDescription.TabIndex = 3;

        lblName.AutoSize = true;
        lblName.Location = new Point(3, 9);
        lblName.Name = "lblName";
        lblName.Size = new Size(97, 15);
        lblName.TabIndex = 0;
        lblName.Text = "Name (required):";

        tabJobs.Controls.Add(ctlJobsEdit);
        tabJobs.Location = new Point(4, 24);
        tabJobs.Name = "tabJobs";
        tabJobs.Padding = new Padding(0, 2, 2, 1);
        tabJobs.Size = new Size(634, 361);
        tabJobs.TabIndex = 1;
        tabJobs.Text = "Jobs";
        tabJobs.UseVisualStyleBackColor = true;

        ctlJobsEdit.Dock = DockStyle.Fill;
        ctlJobsEdit.Font = new Font("Segoe UI", 9F);
        ctlJobsEdit.Location = new Point(0, 2);
        ctlJobsEdit.Name = "ctlJobsEdit";
        ctlJobsEdit.Size = new Size(632, 358);
        ctlJobsEdit.TabIndex = 0;

        tabDocumentCollections.Controls.Add(ctlDocumentCollectionsEdit);
        tabDocumentCollections.Location = new Point(4, 24);
        tabDocumentCollections.Name = "tabDocumentCollections";
        tabDocumentCollections.Padding = new Padding(0, 2, 2, 1);
        tabDocumentCollections.Size = new Size(634, 361);
        tabDocumentCollections.TabIndex = 4;
        tabDocumentCollections.Text = "Document collections";
        tabDocumentCollections.UseVisualStyleBackColor = true;

        tabEmailBoxes.Controls.Add(ctlEmailBoxesEdit);
        tabEmailBoxes.Location = new Point(4, 24);
        tabEmailBoxes.Name = "tabEmailBoxes";
        tabEmailBoxes.Padding = new Padding(0, 2, 2, 1);
        tabEmailBoxes.Size = new Size(634, 361);
        tabEmailBoxes.TabIndex = 5;
        tabEmailBoxes.Text = "Email boxes";
        tabEmailBoxes.UseVisualStyleBackColor = true;

        tabInfo.Controls.Add(pnlInfo);
        tabInfo.Location = new Point(4, 24);
        tabInfo.Name = "tabInfo";
        tabInfo.Padding = new Padding(0, 2, 2, 1);
        tabInfo.Size = new Size(594, 361);
        tabInfo.TabIndex = 2;
        tabInfo.Text = "Info";
        tabInfo.UseVisualStyleBackColor = true;

        pnlInfo.Controls.Add(lblId);
        pnlInfo.Controls.Add(txtId);
        pnlInfo.Dock = DockStyle.Fill;
        pnlInfo.Location = new Point(0, 2);
        pnlInfo.Name = "pnlInfo";
        pnlInfo.Size = new Size(592, 358);
        pnlInfo.TabIndex = 0;

        lblId.AutoSize = true;
        lblId.Location = new Point(3, 9);
        lblId.Name = "lblId";
        lblId.Size = new Size(20, 15);
        lblId.TabIndex = 0;
        lblId.Text = "Id:";

        txtId.BackColor = SystemColors.Window;
        txtId.BorderStyle = BorderStyle.None;
        txtId.Editable = false;
        txtId.Font = new Font("Consolas", 9F);
        txtId.Location = new Point(150, 10);
        txtId.Name = "txtId";
        txtId.ReadOnly = true;
        txtId.Size = new Size(400, 15);
        txtId.TabIndex = 1;
        txtId.Text = "(Id)";

        ctlDocumentCollectionsEdit.Dock = DockStyle.Fill;
        ctlDocumentCollectionsEdit.Font = new Font("Segoe UI", 9F);
        ctlDocumentCollectionsEdit.Location = new Point(0, 2);
        ctlDocumentCollectionsEdit.Name = "ctlDocumentCollectionsEdit";
        ctlDocumentCollectionsEdit.Size = new Size(632, 358);
        ctlDocumentCollectionsEdit.TabIndex = 0;

        ctlEmailBoxesEdit.Dock = DockStyle.Fill;
        ctlEmailBoxesEdit.Font = new Font("Segoe UI", 9F);
        ctlEmailBoxesEdit.Location = new Point(0, 2);
        ctlEmailBoxesEdit.Name = "ctlEmailBoxesEdit";
        ctlEmailBoxesEdit.Size = new Size(632, 358);
        ctlEmailBoxesEdit.TabIndex = 0;

        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(664, 441);
        MinimumSize = new Size(640, 400);
        Name = "FormProjectTemplateEdit";
        Text = "Edit project template";

        ((ISupportInitialize)bindObject).EndInit();
        ((ISupportInitialize)ewiProvider).EndInit();
        pnlMain.ResumeLayout(false);
        tabs.ResumeLayout(false);
        tabProjectTemplate.ResumeLayout(false);
        pnlDocumentCollection.ResumeLayout(false);
        pnlDocumentCollection.PerformLayout();
        tabJobs.ResumeLayout(false);
        tabDocumentCollections.ResumeLayout(false);
        tabEmailBoxes.ResumeLayout(false);
        tabInfo.ResumeLayout(false);
        pnlInfo.ResumeLayout(false);
        pnlInfo.PerformLayout();
        ResumeLayout(false);
      }
    }
}
