/*
 * Edits a DrawingTemplate through WinForms data binding: bindObject holds the template, and the
 * embedded name-format control's binding source holds the template's NameFormat. A caller passes a
 * project and template to BindUI, which loads the operator and drawing-type lists before assigning
 * the template; assigning starts an edit with BeginEdit and binds both sources. RebindUI ends that
 * edit by saving or cancelling, and binds again when asked or when the save fails. Changes in
 * either binding source are re-raised as CurrentItemChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
  public partial class CtlDrawingTemplateEdit : Dravidor.Windows.Base.UserControlBase
  {
    #region Data
    private Project m_project;
    private DrawingTemplate m_drawingTemplate;
    private IDrawingTypes m_drawingTypes;
    #endregion

    // Properties
    #region Public Properties
    [Browsable(false)]
    public Project Project
    {
      get { return m_project; }
    }
    [Browsable(false)]
    public DrawingTemplate DrawingTemplate
    {
      get { return m_drawingTemplate; }
      // A null value is ignored. An already bound template has its pending edit cancelled and is
      // unbound before the new one is bound, so it is never left mid-edit.
      set
      {
        if (value == null)
          return;
        if (m_drawingTemplate == null)
        {
          m_drawingTemplate = value;
          BindUI();
        }
        else
        {
          RebindUI(false, false);
          m_drawingTemplate = value;
          BindUI();
        }
      }
    }
    #endregion
    #region Private Properties
    #region Miscellaneous
    private void TryLoadOperators()
    {
      try
      {
        // The old index is restored only if the new list is long enough; for example, index 5 with
        // 3 operators leaves nothing selected.
        int index = cboDrawnByOperator.SelectedIndex;

        // get drawn by operators
        OperatorList operators = OperatorList.GetList(true, false);

        cboDrawnByOperator.SelectedIndex = -1;
        bindDrawnByOperator.DataSource = operators;

        // restore the current drawn by operator if possible
        if (index < operators.Count)
          cboDrawnByOperator.SelectedIndex = index;
      }
      catch (Exception ex)
      {
        // Errors are shown and swallowed, so the combo keeps its previous list.
        FormMessage.ShowError(ex);
      }
    }

    private void TryLoadDrawingTypes()
    {
      try
      {
        // On failure m_drawingTypes keeps its previous value, possibly null, in which case
        // SetDrawingTypeValues does nothing.
        if (m_project == null)
          m_drawingTypes = DefaultDrawingTypes.GetDrawingTypes();
        else
          m_drawingTypes = m_project.DrawingTypes;
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }
    }


    #endregion
    #endregion

    public CtlDrawingTemplateEdit()
    {
      InitializeComponent();
      bindObject.CurrentItemChanged += OnCurrentItemChanged;
      // Both binding sources feed the same handler, so edits to the name format also raise
      // CurrentItemChanged.
      bindDrawingNameFormat.CurrentItemChanged += OnCurrentItemChanged;

      cboBorderPathType.DataSource = Dravidor.Cooperative.Business.FolderTypeAPFExtensions
        .GetList(Dravidor.Cooperative.Business.FolderTypeAPF.Absolute);

      cboFolderType.DataSource = Dravidor.Cooperative.Business.FolderTypePJExtensions
        .GetList(Dravidor.Cooperative.Business.FolderTypePJ.Project);
    }
    #region Public Methods
    private BindingSource bindDrawingNameFormat
    {
      get { return ctlDrawingNameFormat.bindDrawingNameFormat; }
    }

    /// <summary>
    /// Order matters: m_project must be set before TryLoadDrawingTypes picks a list, and drawing
    /// types must be loaded before the setter calls SetDrawingTypeValues.
    /// </summary>
    public void BindUI(Project project, DrawingTemplate drawingTemplate)
    {
      m_project = project;
      TryLoadOperators();
      TryLoadDrawingTypes();
      DrawingTemplate = drawingTemplate;
    }

    private void BindUI()
    {
      // begin editing so we can cancel changes
      m_drawingTemplate.BeginEdit();
      // BeginEdit has already run, so a later CancelEdit in RebindUI can restore the values shown
      // here.
      bindObject.DataSource = m_drawingTemplate;
      bindDrawingNameFormat.DataSource = m_drawingTemplate.NameFormat;
      SetDrawingTypeValues();
    }

    /// <summary>
    /// Returns true when the save or cancel succeeded. List-changed events are off while unbinding
    /// so controls do not react to intermediate state.
    /// </summary>
    internal bool RebindUI(bool saveObject, bool rebind)
    {
      bool success = false;

      // turn off events
      bindObject.RaiseListChangedEvents = false;
      bindDrawingNameFormat.RaiseListChangedEvents = false;

      try
      {
        // unbind
        bindDrawingNameFormat.Unbind(saveObject);
        bindObject.Unbind(saveObject);

        // update the collections
        if (saveObject)
        {
          m_drawingTemplate.ApplyEdit();
          try
          {
            // Save returns a new instance; the field is replaced so later binds and the saved
            // notification use it.
            m_drawingTemplate = m_drawingTemplate.Save();
            success = true;
            ObjectEventHelper.Instance.OnObjectSaved(this, m_drawingTemplate);
          }
          catch (Exception ex)
          {
            FormMessage.ShowError(ex);
          }
        }
        else
        {
          m_drawingTemplate.CancelEdit();
          success = true;
        }
      }
      finally
      {
        // After a failed save the unsaved template is bound again so the user can correct it; a
        // successful call with rebind false leaves the controls unbound.
        if (rebind || success == false)
          BindUI();

        // turn events back on
        bindObject.RaiseListChangedEvents = true;
        bindDrawingNameFormat.RaiseListChangedEvents = true;

        if (rebind || success == false)
        {
          // tell them to rebind
          bindObject.ResetBindings(false);
          bindDrawingNameFormat.ResetBindings(false);
        }
      }

      return success;
    }

    private void SelectDrawingType(object sender, EventArgs e)
    {
      FormDrawingTypeSelect form = new FormDrawingTypeSelect(m_drawingTypes, false);
      if (form.ShowDialog() != DialogResult.OK)
        return;

      DrawingType drawingType = form.Selected;
      if (drawingType == null)
        return;

      string oldDrawingType = txtDrawingType.Text;

      m_drawingTemplate.DrawingTypeId = drawingType.Id;
      SetDrawingTypeValues();

      // see if title is default
      string name = m_drawingTemplate.Name;
      // The name is replaced only when it still looks default; for example, a name "Plan" with old
      // type "Plan" becomes "Section" when "Section" is chosen.
      if ((name == string.Empty) ||
          (name == DrawingTemplate.NewName) ||
          (name == oldDrawingType))
      {
        m_drawingTemplate.Name = drawingType.Name;
      }
    }
    #endregion
    #region Private Methods
    #region Miscellaneous

    private void SetDrawingTypeValues()
    {
      if (m_drawingTypes == null)
        return;

      DrawingType drawingType = m_drawingTypes.GetDrawingType(m_drawingTemplate.DrawingTypeId);

      // An id not found in the list clears the drawing-type fields.
      if (drawingType == null)
      {
        txtDrawingType.Text = string.Empty;
        txtBorderPath.Text = string.Empty;
        cboBorderPathType.SelectedIndex = -1;
      }
      else
      {
        txtDrawingType.Text = drawingType.Name;
        txtBorderPath.Text = drawingType.BorderFileName.GetFilePath();
        cboBorderPathType.SelectedValue = drawingType.BorderFileName.FolderTypeAPF;
      }
    }

    #endregion

    #region Event Handlers
    private void OnTitle1CheckedChanged(object sender, EventArgs e)
    {
      // txtProjectName sits over txtTitle1 at the same spot; checking reveals the editable title
      // and focuses it, unchecking shows the read-only project name again.
      if (chkTitle1.Checked)
      {
        txtProjectName.SendToBack();
        txtTitle1.Focus();
      }
      else
        txtProjectName.BringToFront();
    }

    private void OnTitle2CheckedChanged(object sender, EventArgs e)
    {
      if (chkTitle2.Checked)
      {
        txtJobName.SendToBack();
        txtTitle2.Focus();
      }
      else
        txtJobName.BringToFront();
    }

    private void OnCurrentItemChanged(object sender, EventArgs e)
    {
      OnCurrentItemChanged();
    }
    #endregion

    #region CurrentItemChanged Event

    public event EventHandler CurrentItemChanged;

    private void OnCurrentItemChanged()
    {
      if (CurrentItemChanged != null)
        CurrentItemChanged(this, EventArgs.Empty);
    }

    #endregion
    #endregion
  }
}
