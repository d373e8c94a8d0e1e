/*
 * Edits two lists of property types, document and operator, held by one editor object, with each
 * list in its own tab and the same editor control type in both tabs. When the form is shown, it
 * loads the editor unless one was already set. BindUI then opens an edit level and binds the
 * parent binding source and both child controls. RebindUIAsync undoes that binding: it unbinds the
 * children and then the parent, applies and saves or cancels, and binds again when asked or after
 * a failed save. A save reported by another sender makes the form reload and bind again.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentPropertyTypesEdit : FormDockBaseEdit
    {
        private TabControl tabs;
        private TabPage tabDocumentProperties;
        private TabPage tabOperatorProperties;
        private CtlDocumentPropertyTypesEdit ctlDocumentPropertyTypes;
        private CtlDocumentPropertyTypesEdit ctlOperatorPropertyTypes;

        public FormDocumentPropertyTypesEdit()
        {
            InitializeComponent();
            // Both child lists send their changes to the same handler. RebindUIAsync switches
            // these notifications off while it unbinds.
            BindDocumentProperties.ListChanged += OnCurrentItemChanged;
            BindOperatorProperties.ListChanged += OnCurrentItemChanged;
        }

        private IContainer components = null;

        /// <summary>
        /// Steps run in this order: load, then bind, then show the first tab's control. BindUI must
        /// run before any RebindUIAsync, because the edit level it opens is what ApplyEdit or
        /// CancelEdit later closes.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode)
                return;

            BeforeLoading();

            // Load only when no editor was set before the form was shown.
            if (DocumentPropertyTypesEditor == null)
                await TryLoadAsync();

            BindUI();
            AfterLoading();

            // Changing SelectedIndex does not run for the tab that is selected at first, so the
            // first tab's control is shown here.
            OnTabsSelectedIndexChanged();
        }

        private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
        {
            OnTabsSelectedIndexChanged();
        }

        /// <summary>
        /// This overload is shared by the tab event and OnShown. Only the selected tab's control
        /// gets OnShown, so each control is told when its tab comes into view.
        /// </summary>
        private void OnTabsSelectedIndexChanged()
        {
            if (tabs.SelectedTab == tabDocumentProperties)
                ctlDocumentPropertyTypes.OnShown();
            else if (tabs.SelectedTab == tabOperatorProperties)
                ctlOperatorPropertyTypes.OnShown();
        }

        public DocumentPropertyTypesEditor DocumentPropertyTypesEditor
        {
            // Returns null when nothing is loaded or when BusinessObject holds another type. The
            // callers check for null before they use it.
            get { return BusinessObject as DocumentPropertyTypesEditor; }
        }

        private async System.Threading.Tasks.Task TryLoadAsync()
        {
            // On failure BusinessObject keeps its previous value, which is null on first load.
            try
            {
                // A fresh editor replaces BusinessObject. If an editor was already shown, it is
                // replaced by the one returned here.
                BusinessObject = await DocumentPropertyTypesEditor.GetDocumentPropertyTypesEditorAsync();
            }
            catch (Exception ex)
            {
                // The load-failure message is named with the list's display string. After the
                // message, the form goes on with whatever BusinessObject already held.
                var msg = Business.StringsCtb.DocumentPropertyTypes;
                UIHelper.ShowLoadFailedMessage(msg, ex);
            }
        }

        private DocumentPropertyType Current
        {
            get { return bindObject.Current as DocumentPropertyType; }
        }

        private void BindUI()
        {
            if (DesignMode)
                return;

            var item = DocumentPropertyTypesEditor;

            // With nothing loaded, binding to the type still gives the grids their columns.
            if (item == null)
                bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentPropertyType);
            else
            {
                // This edit level is closed by ApplyEdit or CancelEdit in RebindUIAsync.
                item.BeginEdit();

                bindObject.DataSource = item;

                // Each tab's control binds to its own child list of the same editor.
                ctlDocumentPropertyTypes.BindUI(item.DocumentPropertyTypes);
                ctlOperatorPropertyTypes.BindUI(item.OperatorPropertyTypes);
            }
        }

        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            // Commit the pending row edit before the filter or sort changes the list.
            bindObject.EndEdit();
        }

        /// <summary>
        /// The child controls expose their binding sources. These properties let the form mute,
        /// unbind and reset those sources along with its own.
        /// </summary>
        private BindingSource BindDocumentProperties
        {
            get { return ctlDocumentPropertyTypes.bindObject; }
        }

        private BindingSource BindOperatorProperties
        {
            get { return ctlOperatorPropertyTypes.bindObject; }
        }

        /// <summary>
        /// Returns true when there was nothing to do, when a cancel finished, or when a save
        /// succeeded. It returns false only after a failed save.
        /// </summary>
        protected override async System.Threading.Tasks.Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            var item = DocumentPropertyTypesEditor;

            // Nothing loaded counts as done.
            if (item == null)
                return true;

            BeforeRebindUI(saveObject);

            bool operationCompleted = false;

            // Suppress list-change notifications while unbinding, so OnCurrentItemChanged does not
            // run against a half-unbound editor.
            bindObject.RaiseListChangedEvents = false;
            BindDocumentProperties.RaiseListChangedEvents = false;
            BindOperatorProperties.RaiseListChangedEvents = false;

            try
            {
                // Unbind in the reverse of BindUI's order: the two child lists first, then the
                // parent.
                BindOperatorProperties.Unbind(saveObject);
                BindDocumentProperties.Unbind(saveObject);
                bindObject.Unbind(saveObject);

                if (saveObject)
                {
                    item.ApplyEdit();

                    try
                    {
                        // SaveAsync returns a new instance, so both the form and the local
                        // variable must point at it before it is broadcast.
                        BusinessObject = item = await item.SaveAsync();
                        ObjectEventHelper.Instance.OnObjectSaved(this, item);
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        // After an error, operationCompleted stays false and item is still the
                        // unsaved instance, so the finally block binds it again.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // Cancelling rolls the editor back to its state when BindUI opened the edit
                    // level.
                    item.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // A failed save leaves the editor unbound, so BindUI runs again to restart
                // editing, whether or not a rebind was asked for.
                if (rebind || ! operationCompleted)
                    BindUI();

                bindObject.RaiseListChangedEvents = true;
                BindDocumentProperties.RaiseListChangedEvents = true;
                BindOperatorProperties.RaiseListChangedEvents = true;

                if (rebind || ! operationCompleted)
                {
                    // Passing false refreshes the displayed values but keeps the existing columns
                    // and metadata.
                    bindObject.ResetBindings(false);
                    BindDocumentProperties.ResetBindings(false);
                    BindOperatorProperties.ResetBindings(false);
                }

                // The base class is told both which action ran and whether it finished.
                AfterRebindUI(saveObject, operationCompleted);
            }

            return operationCompleted;
        }

        protected override async void OnObjectSaved(object sender, ObjectSavedEventArgs e)
        {
            // Skip this form's own saves, which already hold the saved instance; another window's
            // save replaces the editor here and drops pending edits.
            if (sender != this)
            {
                // The saved object is only checked for its type; the data itself comes from a
                // fresh load.
                DocumentPropertyTypesEditor item = e.Object as DocumentPropertyTypesEditor;

                if (item != null)
                {
                    await TryLoadAsync();
                    BindUI();
                }

                // The base handler runs only for saves that came from other senders.
                base.OnObjectSaved(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a tab control fills the main panel, and each of its two pages holds a
        /// docked property-type editor control. bindObject starts bound to the item type with
        /// AllowNew off.
        /// </summary>
        private void InitializeComponent()
        {
            tabs = new System.Windows.Forms.TabControl();
            tabDocumentProperties = new System.Windows.Forms.TabPage();
            ctlDocumentPropertyTypes = new RalnoVel.TelriRex.WindowsUI.CtlDocumentPropertyTypesEdit();
            tabOperatorProperties = new System.Windows.Forms.TabPage();
            ctlOperatorPropertyTypes = new RalnoVel.TelriRex.WindowsUI.CtlDocumentPropertyTypesEdit();

            ((System.ComponentModel.ISupportInitialize)(bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ewiProvider)).BeginInit();

            pnlMain.SuspendLayout();
            tabs.SuspendLayout();
            tabDocumentProperties.SuspendLayout();
            tabOperatorProperties.SuspendLayout();

            this.SuspendLayout();

            bindObject.AllowNew = false;
            bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentPropertyType);

            pnlMain.Controls.Add(this.tabs);
            pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
            pnlMain.Size = new System.Drawing.Size(784, 406);
            pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // tabs
            // 

            tabs.Controls.Add(this.tabDocumentProperties);
            tabs.Controls.Add(this.tabOperatorProperties);

            tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            tabs.Location = new System.Drawing.Point(12, 12);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new System.Drawing.Size(762, 389);
            tabs.TabIndex = 0;
            tabs.SelectedIndexChanged += OnTabsSelectedIndexChanged;
            // 
            // tabDocumentProperties
            // 
            this.tabDocumentProperties.Controls.Add(this.ctlDocumentPropertyTypes);
            this.tabDocumentProperties.Location = new System.Drawing.Point(4, 24);
            this.tabDocumentProperties.Name = "tabDocumentProperties";
            this.tabDocumentProperties.Padding = new System.Windows.Forms.Padding(0, 8, 2, 1);
            this.tabDocumentProperties.Size = new System.Drawing.Size(754, 361);
            this.tabDocumentProperties.TabIndex = 0;
            this.tabDocumentProperties.Text = "Document properties";
            this.tabDocumentProperties.UseVisualStyleBackColor = true;

            ctlDocumentPropertyTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlDocumentPropertyTypes.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlDocumentPropertyTypes.Location = new System.Drawing.Point(0, 8);
            ctlDocumentPropertyTypes.Name = "ctlDocumentPropertyTypes";
            ctlDocumentPropertyTypes.Size = new System.Drawing.Size(752, 352);
            ctlDocumentPropertyTypes.TabIndex = 0;
            // 
            // tabOperatorProperties
            // 
            this.tabOperatorProperties.Controls.Add(this.ctlOperatorPropertyTypes);
            this.tabOperatorProperties.Location = new System.Drawing.Point(4, 24);
            this.tabOperatorProperties.Name = "tabOperatorProperties";
            this.tabOperatorProperties.Padding = new System.Windows.Forms.Padding(0, 8, 2, 1);
            this.tabOperatorProperties.Size = new System.Drawing.Size(594, 361);
            this.tabOperatorProperties.TabIndex = 1;
            this.tabOperatorProperties.Text = "Operator properties";
            this.tabOperatorProperties.UseVisualStyleBackColor = true;

            ctlOperatorPropertyTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlOperatorPropertyTypes.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlOperatorPropertyTypes.Location = new System.Drawing.Point(0, 8);
            ctlOperatorPropertyTypes.Name = "ctlOperatorPropertyTypes";
            ctlOperatorPropertyTypes.Size = new System.Drawing.Size(592, 352);
            ctlOperatorPropertyTypes.TabIndex = 1;
            // 
            // FormDocumentPropertyTypesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 441);
            this.MinimumSize = new System.Drawing.Size(480, 240);
            this.Name = "FormDocumentPropertyTypesEdit";
            this.ShowIcon = false;
            this.Text = "Document property types";

            ((System.ComponentModel.ISupportInitialize)(bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ewiProvider)).EndInit();

            pnlMain.ResumeLayout(false);
            tabs.ResumeLayout(false);
            tabDocumentProperties.ResumeLayout(false);
            tabOperatorProperties.ResumeLayout(false);

            this.ResumeLayout(false);
        }
    }
}
