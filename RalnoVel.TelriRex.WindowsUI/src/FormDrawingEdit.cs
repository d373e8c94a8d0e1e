/*
 * Shows one drawing in an editor with a file preview pane beside it, and saves or cancels the
 * user's changes. OnShown fetches the drawing by id unless one was passed in, then loads the
 * editor's project-dependent lists, then binds. BindUI opens a CSLA edit level, and RebindUIAsync
 * later closes it with ApplyEdit plus SaveAsync, or with CancelEdit. While it does this,
 * list-change events are switched off, and the selected positions of the editor's binding sources
 * are saved and then restored. The preview gets the drawing's PDF and DWG file names, and the form
 * closes when its project is deleted elsewhere.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla.Core;

using Dravidor.Business;

using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDrawingEdit : FormDockBaseEdit, IHasPreviewHandler
    {
        /// <summary>
        /// Id to fetch in TryLoadDrawingAsync; it stays Guid.Empty when only the parameterless
        /// constructor runs.
        /// </summary>
        Guid m_id;

        public FormDrawingEdit()
        {
            InitializeComponent();

            ctlDrawingEdit.SetBindingSource(bindObject, ewiProvider, false);

            ctlDrawingEdit.bindRevisions.CurrentItemChanged += OnCurrentItemChanged;
            ctlDrawingEdit.bindRelatedFiles.CurrentItemChanged += OnCurrentItemChanged;
        }

        public FormDrawingEdit(Guid drawingId)
            : this()
        {
            m_id = drawingId;
        }

        public FormDrawingEdit(Drawing drawing)
            : this()
        {
            m_id = drawing.Id;
            // Setting BusinessObject here makes OnShown skip the fetch.
            BusinessObject = drawing;
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode) return;

            BeforeLoading();
            // A failed fetch only shows a message, so Drawing can still be null after this line.
            if (Drawing == null) await TryLoadDrawingAsync();

            var drawing = Drawing;
            // The lists are loaded for the drawing's project, so they are skipped when no drawing
            // was loaded.
            if (drawing != null) await ctlDrawingEdit.TryLoadListsAsync(Drawing.ProjectId);

            ctlDrawingEdit.OnShown();

            // Binding still runs with no drawing: BindUI then binds to the type, which leaves the
            // controls empty.
            BindUI();
            AfterLoading();
        }

        protected override void SetIcon()
        {
            base.SetIcon(Resources.Drawing16);
        }

        public override string HelpKeyword
        {
            get { return ctlDrawingEdit.HelpKeyword; }
        }

        async Task TryLoadDrawingAsync()
        {
            try
            {
                var drawing = await Business.Drawing.GetDrawingAsync(m_id);
                BusinessObject = drawing;
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsScb.Drawing, ex);
            }
        }

        /// <summary>
        /// Null while BusinessObject is unset or is not a Drawing.
        /// </summary>
        public Drawing Drawing => BusinessObject as Drawing;

        void BindUI()
        {
            try
            {
                var drawing = Drawing;
                if (drawing == null)
                {
                    bindObject.DataSource = typeof(Drawing);
                }
                else
                {
                    // Every call opens a new edit level. RebindUIAsync closes it with ApplyEdit or
                    // CancelEdit.
                    drawing.BeginEdit();
                    ctlDrawingEdit.SetInitializing(true);
                    bindObject.DataSource = drawing;
                    ctlDrawingEdit.SetInitializing(false);
                    ctlDrawingEdit.ctlTagsNotesEdit.BindUI(drawing, false, bindObject);
                    ctlDrawingEdit.SetDataMembers();
                }
            }
            catch (Exception e)
            {
                FormMessage.ShowError(e);
            }
            // The preview is refreshed even when binding threw.
            ctlPreviewHandlerMenu.HandlePreview();
        }

        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            this.BeforeRebindUI(saveObject);
            bool operationCompleted = false;

            // Both switches are turned back on in the finally block, so change events stay off
            // only while the object is unbound and saved.
            bindObject.RaiseListChangedEvents = false;

            ctlDrawingEdit.SetRaiseListChangedEvents(false);

            try
            {
                // These positions are put back by LoadBindingSourceIndexes once the sources are
                // rebound.
                ctlDrawingEdit.SaveBindingSourceIndexes();
                ctlDrawingEdit.UnbindBindingSources(saveObject);

                // With CSLA, bindings must be released before ApplyEdit or CancelEdit, or the edit
                // levels no longer match.
                bindObject.Unbind(saveObject);

                var drawing = Drawing;

                if (saveObject)
                {
                    drawing.ApplyEdit();
                    try
                    {
                        // SaveAsync returns a new instance. It replaces BusinessObject and is
                        // announced to other listeners. If it throws, operationCompleted stays
                        // false.
                        drawing = await drawing.SaveAsync();
                        BusinessObject = drawing;
                        operationCompleted = true;
                        ObjectEventHelper.Instance.OnObjectSaved(this, drawing);
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    drawing.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // A failed save forces a rebind even when rebind is false, so the unsaved values
                // reappear under a fresh edit level.
                if (rebind || !operationCompleted) BindUI();

                bindObject.RaiseListChangedEvents = true;

                ctlDrawingEdit.SetRaiseListChangedEvents(true);

                if (rebind || !operationCompleted)
                {
                    bindObject.ResetBindings(false);
                    ctlDrawingEdit.ResetBindingSources();
                    ctlDrawingEdit.LoadBindingSourceIndexes();
                }
                this.AfterRebindUI(saveObject, operationCompleted);
            }

            // True after a cancel or a successful save; false when the save threw.
            return operationCompleted;
        }

        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            var drawing = Drawing;
            if (drawing == null) return null;
            try
            {
                // PDF comes before DWG. An exception from either getter is logged and treated as
                // no files.
                return new[] { drawing.PdfFileName, drawing.DwgFileName };
            }
            catch (Exception ex)
            {
                ex.Dump();
                return null;
            }
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (sender == this) return;
            var drawing = Drawing;
            if (drawing == null) return;

            // Only project deletions matter here. If the deleted project owns this drawing, the
            // editor closes.
            if (type == typeof(Project))
            {
                if (drawing.ProjectId == id) this.Close();
            }
        }
    }
}
