/*
 * Runs the import dialogue that edits a Drawing before it is imported. The constructors store the
 * job, drawing and DWG path and bind the controls to bindDrawing while that source has no object
 * yet. OnLoad fills the lookup lists with OK and Cancel disabled, then BindUI starts an edit level
 * on the drawing and attaches it to the drawing, revision and name-format binding sources. OKAsync
 * and CancelAsync both silence and unbind those sources before closing the edit with ApplyEdit or
 * CancelEdit. Button and link handlers write straight to m_drawing, and the bound controls show
 * the changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;

using Csla;

using Dravidor.Poco;
using Dravidor.Business.Csla;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Windows.Base;

using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.WindowsUI.Controls;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Provides the 'Import' dialogue for a border drawing
	/// </summary>
	public partial class FormDrawingImport : FormBaseDialog
	{
        private Job m_job;
        private Drawing m_drawing = null;
        private ErrorWarningInformationProvider ewiProvider;

        /// <summary>
        /// Holds the tooltip text set in the designer, which is restored whenever the title is not
        /// custom.
        /// </summary>
        private string m_setCustomTitle1 = null;
        private string m_setCustomTitle2 = null;
        /// <summary>
        /// The DWG path that the link handler splits into a folder and a name format.
        /// </summary>
        private string m_dwgFilePath = null;

        private Dictionary<int, Drawing> m_loadedDrawings = new Dictionary<int, Drawing>();

		/// <summary>
		/// The tooltips are read after InitializeComponent because that is where the designer sets
		/// them, and before anything replaces them with a default-title text.
		/// </summary>
		protected FormDrawingImport()
        {
            InitializeComponent();
            m_setCustomTitle1 = toolTip.GetToolTip(chkIsCustomTitle1);
            m_setCustomTitle2 = toolTip.GetToolTip(chkIsCustomTitle2);
            SetUpBindings();
            ctlDrawingOperators.SetBindingSource(bindDrawing, ewiProvider, true, false);
		}

        /// <summary>
        /// The link text holds a {0} placeholder that is filled once with the DWG path.
        /// </summary>
        public FormDrawingImport(Job job, Drawing drawing, string borderName, string dwgFilePath)
            : this()
        {
            m_job = job;
            m_drawing = drawing;
            m_dwgFilePath = dwgFilePath;
            txtBorderName.Text = borderName;
            lnkSetFolderAndDrawingNameFormat.Text = string.Format(lnkSetFolderAndDrawingNameFormat.Text, dwgFilePath);
        }

        /// <summary>
        /// The BindEditable and BindEnabled calls tie a control's state to a flag: Title 1 and
        /// Title 2 can be edited only while their custom flag is set, and the scale display is
        /// enabled only while the override is set. The folder button is enabled only while the
        /// drawing has no model id.
        /// </summary>
        private void SetUpBindings()
        {
            ctlCategory.Bind(bindDrawing, Drawing.CategoryProperty);

            chkOverrideScaleDisplay.Bind(bindDrawing, Drawing.OverrideScaleDisplayProperty);
            txtScaleDisplay.Bind(bindDrawing, Drawing.ScaleDisplayProperty);
            txtScaleDisplay.BindEnabled(bindDrawing, Drawing.OverrideScaleDisplayProperty);

            chkIsCustomTitle1.Bind(bindDrawing, Drawing.IsCustomTitle1Property);
            txtTitle1.Bind(bindDrawing, Drawing.Title1Property);
            txtTitle1.BindEditable(bindDrawing, Drawing.IsCustomTitle1Property);

            chkIsCustomTitle2.Bind(bindDrawing, Drawing.IsCustomTitle2Property);
            txtTitle2.Bind(bindDrawing, Drawing.Title2Property);
            txtTitle2.BindEditable(bindDrawing, Drawing.IsCustomTitle2Property);

            ctlSheetNumber.Bind(bindDrawing, Drawing.SheetNumberProperty);
            ctlSheetTotal.Bind(bindDrawing, Drawing.SheetTotalProperty);

            btnBrowseFolder.BindEnabled(bindDrawing, Drawing.DoesNotHaveModelIdProperty);

            cboClassification.Bind(bindDrawing, Drawing.ClassificationProperty);
            cboClient.Bind(bindDrawing, Drawing.ClientProperty);
            cboComment.Bind(bindDrawing, Drawing.CommentProperty);
            cboDescription.Bind(bindDrawing, Drawing.DescriptionProperty);
            cboIdentifier.Bind(bindDrawing, Drawing.IdentifierProperty);
            cboLabel.Bind(bindDrawing, Drawing.LabelProperty);
            txtMultilineText.Bind(bindDrawing, Drawing.MultilineTextProperty);
            cboRemark.Bind(bindDrawing, Drawing.RemarkProperty);
            cboSubject.Bind(bindDrawing, Drawing.SubjectProperty);
            cboWorkflowStatus.Bind(bindDrawing, Drawing.WorkflowStatusProperty);
        }

		public override string HelpKeyword
		{
			get { return "import-drawing"; }
		}

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if ( DesignMode ) return;

            // Both name boxes sit at the same place on the page, and only one is shown: the
            // current name once the drawing has a model id, the DWG file name before that.
            bool hasModelId = m_drawing.HasModelId;
            txtDwgFileName.Visible = !hasModelId;
            txtCurrentName.Visible = hasModelId;
         
            // OK and Cancel wait for BindUI's BeginEdit, which follows the lists' load.
            OKEnabled = CancelEnabled = false;

            // A failed load shows the error but does not stop the dialogue: lists assigned before
            // the failure are kept, later ones stay empty, and binding still goes ahead.
            try
            {
                Project project = m_drawing.Project;
                await CtUIHelper.TryLoadDrawingUsedStringValuesAsync(project.Id, ctlCategory, cboClassification, cboClient, cboComment, cboDescription, cboIdentifier, cboLabel, cboRemark, cboSubject, cboWorkflowStatus);
                bindDrawingTitles3.DataSource = project.DrawingTitles3;
                bindDrawingTitles4.DataSource = project.DrawingTitles4;
                bindDefaultScaleList.DataSource = DefaultScaleList.GetDefaultScaleList();
                bindOperators.DataSource = OperatorList.GetList();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // The tooltips are set here from the drawing's current custom-title flags, because the
            // CheckedChanged handlers fire only on later changes.
            SetIsCustomTitle1ToolTip();
            SetIsCustomTitle2ToolTip();

            OKEnabled = CancelEnabled = true;
            BindUI();
        }

        /// <summary>
        /// The name-format control's own binding source, exposed so that BindUI and the OK and
        /// Cancel paths handle it together with the form's sources.
        /// </summary>
        private BindingSource bindNameFormat
        {
            get { return ctlDrawingNameFormat.bindDrawingNameFormat; }
        }

        private void BindUI()
        {
            // BeginEdit comes before binding, so that every change made through the controls falls
            // inside the edit level that ApplyEdit or CancelEdit later closes.
            m_drawing.BeginEdit();
            bindDrawing.DataSource = m_drawing;
            // Mono's BindingSource dropped the revisions' DataMember when the designer chained them
            // to bindDrawing, whose list was not made yet (Windows skips that check while
            // initialising), and then listed the drawing: it is set again now that it has one.
            bindRevisions.DataMember = Drawing.RevisionsProperty.Name;
            // Points the name-format control at the drawing's NameFormat object, which
            // SetFolderAndDrawingNameFormat also writes to.
            bindNameFormat.DataSource = m_drawing.NameFormat;
        }

        public Drawing Drawing
        {
            get { return m_drawing; }
        }

        protected override Task OKAsync()
        {
            // List-change events are turned off first, so that unbinding does not raise
            // CurrentItemChanged and rerun SetOKEnabled during teardown. The child sources are
            // then unbound before bindDrawing, their parent.
            bindRevisions.RaiseListChangedEvents = false;
            bindNameFormat.RaiseListChangedEvents = false;
            bindDrawing.RaiseListChangedEvents = false;

            bindRevisions.Unbind(true);
            bindNameFormat.Unbind(true);
            bindDrawing.Unbind(true);

            // Commits the edit level opened in BindUI; CancelAsync follows the same steps but
            // passes false to Unbind and ends with CancelEdit.
            m_drawing.ApplyEdit();

            return base.OKAsync();
        }

        protected override Task CancelAsync()
        {
            bindRevisions.RaiseListChangedEvents = false;
            bindNameFormat.RaiseListChangedEvents = false;
            bindDrawing.RaiseListChangedEvents = false;

            bindRevisions.Unbind(false);
            bindNameFormat.Unbind(false);
            bindDrawing.Unbind(false);

            m_drawing.CancelEdit();

            return base.CancelAsync();
        }

        /// <summary>
        /// Returns null when the revision list is empty or has no current row.
        /// </summary>
        private DrawingRevision CurrentRevision
        {
            get
            {
                if ( bindRevisions.Current == null ) return null;
                return (DrawingRevision) bindRevisions.Current;
            }
        }

        private void SetOKEnabled()
        {
            // Reruns whenever either binding source changes its current item, so OK follows the
            // drawing's IsSavable state.
            OKEnabled = m_drawing.IsSavable;
        }

        /// <summary>
        /// A custom title shows the default title it replaces, taken from the project's name. An
        /// exception while reading the project is dumped rather than shown, and the tooltip is then
        /// left as it was.
        /// </summary>
        private void SetIsCustomTitle1ToolTip()
        {
            if ( m_drawing == null ) return;

            if ( !m_drawing.IsCustomTitle1 ) {
                toolTip.SetToolTip(chkIsCustomTitle1, m_setCustomTitle1);
            }
            else {
                try {
                    Project p = m_drawing.Project;
                    if ( p != null ) {
                        toolTip.SetToolTip(chkIsCustomTitle1, StringsCtb.DefaultTitle + " 1: " + p.Name);
                    }    
                } catch ( Exception ex ) {
                    ex.Dump();
                }
            }
        }

        private void OnIsCustomTitle1CheckedChanged(object sender, System.EventArgs e)
        {
            SetIsCustomTitle1ToolTip();
        }

        private void OnIsCustomTitle1Click(object sender, System.EventArgs e)
        {
            // Moves focus to the title box when custom is switched on, so the user can type at
            // once.
            if ( chkIsCustomTitle1.Checked ) txtTitle1.Focus();
        }

        private void SetIsCustomTitle2ToolTip()
        {
            if ( m_drawing == null ) return;

            // Same as title 1, but the default title 2 comes from the drawing's Job name.
            if ( !m_drawing.IsCustomTitle2 ) {
                toolTip.SetToolTip(chkIsCustomTitle2, m_setCustomTitle2);
            }
            else {
                    try {
                    Job p = m_drawing.Job;
                    if ( p != null ) {
                        toolTip.SetToolTip(chkIsCustomTitle2, StringsCtb.DefaultTitle + " 2: " + p.Name);
                    }    
                } catch ( Exception ex ) {
                    ex.Dump();
                }
            }
        }

        private void OnIsCustomTitle2CheckedChanged(object sender, System.EventArgs e)
        {
            SetIsCustomTitle2ToolTip();
        }

        private void OnIsCustomTitle2Click(object sender, System.EventArgs e)
        {
            if ( chkIsCustomTitle2.Checked ) txtTitle2.Focus();
        }

        /// <summary>
        /// Cancelling the dialog, or closing it with nothing selected, leaves DrawingTypeId
        /// unchanged; the read-only type box updates through its DrawingTypeName binding.
        /// </summary>
        private void SelectDrawingType(object sender, EventArgs e)
        {
            FormDrawingTypeSelect form = new FormDrawingTypeSelect(m_drawing.Project.DrawingTypes, false);
            form.SetAsCentredSmallerDialog(this);

            if ( form.ShowDialog() != DialogResult.OK ) return;
            DrawingType l = form.Selected;
            if ( l == null ) return;
            Guid id = l.Id;
            m_drawing.DrawingTypeId = id;
        }

        /// <summary>
        /// The browser starts in the current folder only if that folder exists; cancelling leaves
        /// Folder unchanged.
        /// </summary>
        private void BrowseFolder(object sender, System.EventArgs e)
        {
            string folder = m_drawing.FolderPath;
            if ( Directory.Exists(folder) ) dlgBrowseFolder.SelectedPath = folder;
            if ( dlgBrowseFolder.ShowDialog(this) == DialogResult.OK ) m_drawing.Folder = dlgBrowseFolder.SelectedPath;
        }

        private void UseDefaultDescription(object sender, EventArgs e)
        {
            DrawingRevision r = CurrentRevision;
            if ( r != null ) r.UseDefaultDescription();
        }
     
        /// <summary>
        /// The returned number is assigned even when it is empty, which clears the field, and a
        /// warning is then shown.
        /// </summary>
        private void SelectDrawingToFollow(object sender, EventArgs e)
        {
            FormDrawingSelect form = new FormDrawingSelect(m_job);
            if ( form.ShowDialog() != DialogResult.OK ) return;
            if ( form.DrawingInfo == null ) return;
            string num = form.GetNextNumber();
            m_drawing.Number = num;
            if ( num == string.Empty ) MessageBox.Show(StringsCta.NextDrawingNumberError, "TelriRex", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// For C:\jobs\A\plan.dwg this sets Folder to C:\jobs\A and the name format to
        /// "plan&lt;RevCode&gt;".
        /// </summary>
        private void SetFolderAndDrawingNameFormat(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_drawing.Folder = Path.GetDirectoryName(m_dwgFilePath);
            m_drawing.NameFormat.Value = Path.GetFileNameWithoutExtension(m_dwgFilePath) + "<RevCode>";
        }

        /// <summary>
        /// Shared by bindDrawing and bindRevisions, so a change to the drawing or to a revision
        /// re-evaluates OK.
        /// </summary>
        private void OnBindCurrentItemChanged(object sender, EventArgs e)
        {
            SetOKEnabled();
        }
    }
}
