/*
 * Lets a user edit the tags and notes of an ITagsNotes object. BindUI is the entry point: it
 * chooses a binding source, wires the notes text box to it once, sets the data source and passes
 * the instance to the embedded tags editor. TryLoadTagsAsync separately fills the tag drop-down
 * with the stored tags for one owner kind, showing any error in a message box.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlTagsNotesEdit : UserControlBase
    {
        public CtlTagsNotesEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set after the first binding setup so later BindUI calls return early instead of binding
        /// txtNotes again; nothing in this class resets it.
        /// </summary>
        private bool m_hasSetUpBindings = false;

        private void SetUpBindings<T>(BindingSource bindingSource) where T : TagsNotesBase<T>
        {
            if (m_hasSetUpBindings) return;
            // A source that is empty, or that IsDataSourceSystemType reports on, is given the
            // concrete type T before binding.
            if (bindingSource.DataSource == null || bindingSource.IsDataSourceSystemType())
                bindingSource.DataSource = typeof(T);

            txtNotes.Bind(bindingSource, TagsNotesBase<T>.NotesProperty);
            m_hasSetUpBindings = true;
        }

        private void SetUpBindings(BindingSource bindingSource)
        {
            if (m_hasSetUpBindings) return;
            if (bindingSource.DataSource == null) bindingSource.DataSource = typeof(ITagsNotes);
            txtNotes.BindText(bindingSource, "Notes");
            m_hasSetUpBindings = true;
        }

        private void SetUpBindings(BindingSource bindingSource, ITagsNotes instance)
        {
            if (m_hasSetUpBindings) return;

            if (instance != null)
            {
                Type type = instance.GetType();

                // Exact type match, so a subclass of ProjectNote falls through to the name-based
                // "Notes" binding.
                if (type == typeof(ProjectNote))
                {
                    SetUpBindings<ProjectNote>(bindingSource); return;
                }
                if (type == typeof(CompanyNote))
                {
                    SetUpBindings<CompanyNote>(bindingSource); return;
                }
                if (type == typeof(ContactNote))
                {
                    SetUpBindings<ContactNote>(bindingSource); return;
                }
            }

            SetUpBindings(bindingSource);
        }

        #region Methods

        public async Task TryLoadTagsAsync(OwnerType ownerType)
        {
            try
            {
                string[] tags = null;
                // Any other owner type leaves tags null, and the drop-down keeps its current
                // items.
                switch (ownerType)
                {
                    case OwnerType.Project: tags = await Project.GetTagsAsync(); break;
                    case OwnerType.Company: tags = await Company.GetTagsAsync(); break;
                    case OwnerType.Contact: tags = await Contact.GetTagsAsync(); break;
                }

                if (tags != null) ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
            }
            catch (Exception ex) { FormMessage.ShowError(ex); }
        }

        public void BindUI(ITagsNotes instance, bool beginEdit = false, BindingSource bindingSource = null)
        {
            if (DesignMode) return;

            bool bindingSourceIsNull = false;
            if (bindingSource == null)
            {
                bindingSourceIsNull = true;
                bindingSource = bindObject;
            }

            SetUpBindings(bindingSource, instance);
            if (beginEdit) instance.BeginEdit();
            // A caller-supplied source keeps whatever data source the caller gave it.
            if (bindingSourceIsNull && instance != null) bindingSource.DataSource = instance;

            ctlTagsEdit.BindUI(instance, null);
        }

        #endregion
    }
}
