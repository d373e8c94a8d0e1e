/*
 * Edits one EmailBox in the project wizard through a bound name box, a folder editor and an
 * import-existing-files toggle. The object and the flag come in through the constructor, BindUI
 * begins the edit and attaches the data, and SaveEmailBoxAsync saves the object and tells the rest
 * of the application.
 */
using System;
using System.Threading.Tasks;
using Dravidor.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
    public partial class CtlEmailBoxEdit : Dravidor.Windows.Base.UserControlBase
    {
        public BindingSource bindEmailBox;

        #region Constructors


        string m_projectFolder = null;


        /// <summary>
        /// InitializeComponent must run first, since it creates the txtName and bindEmailBox that
        /// SetUpBindings uses.
        /// </summary>
        protected CtlEmailBoxEdit()
        {
            InitializeComponent();

            SetUpBindings();
        }


        public CtlEmailBoxEdit(EmailBox emailBox, bool importExistingFiles)
            : this()
        {
            EmailBox = emailBox;
            chkImportExistingFiles.Checked = importExistingFiles;
        }

        void SetUpBindings()
        {
            //
            // Bind text box.
            //
            txtName.Bind(bindEmailBox, EmailBox.NameProperty);

        }


        #endregion

        #region Public members


        public BindingSource bindFolder
        {
            get
            {
                return ctlFolder.bindObject;
            }
        }



        public void BindUI(string projectFolder)
        {
            m_projectFolder = projectFolder;

            // The edit begins before the object replaces the designer's type placeholder as the
            // data source.
            EmailBox.BeginEdit();
            bindEmailBox.DataSource = EmailBox;

            //
            // Bind child controls
            //
            ctlFolder.BindUI(EmailBox.Folder);

        }

        public async Task SaveEmailBoxAsync()
        {
            // The saved object returned by SaveAsync replaces EmailBox before it is announced.
            EmailBox = await EmailBox.SaveAsync();

            ObjectEventHelper.Instance.OnObjectSaved(this, EmailBox);

            // Unlike the document collection editor, this sends the changed message and adds the
            // recent entry only when a main window exists.
            if (FormMain.InstanceExists)
            {
                MessageObjectChanged.TrySendObjectChangedMessage(EmailBox);

                FormMain.Instance.AddRecentEmailBox(EmailBox.Id);
            }
        }


        public void FocusName()
        {
            txtName.Focus();
        }

        public EmailBox EmailBox { get; private set; }


        public bool ImportExistingFiles
        {
            get
            {
                return chkImportExistingFiles.Checked;
            }
        }


        #endregion



    }
}
