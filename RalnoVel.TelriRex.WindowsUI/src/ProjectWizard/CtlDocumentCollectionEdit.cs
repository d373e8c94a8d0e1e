/*
 * Edits one DocumentCollection in the project wizard through a bound name box, a folder editor and
 * an import-existing-files toggle. Callers construct it with the object and the flag, call BindUI
 * to begin the edit and attach the data, then call SaveDocumentCollectionAsync, which saves the
 * object and announces the result.
 */
using System;
using System.Threading.Tasks;
using Dravidor.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
    public partial class CtlDocumentCollectionEdit : Dravidor.Windows.Base.UserControlBase
    {

        public BindingSource bindDocumentCollection;


        #region Constructors


        string m_projectFolder = null;


        /// <summary>
        /// Bindings are set up after InitializeComponent because that call creates txtName and
        /// bindDocumentCollection.
        /// </summary>
        protected CtlDocumentCollectionEdit()
        {
            InitializeComponent();

            SetUpBindings();
        }


        /// <summary>
        /// Only stores the object and the toggle's starting value; nothing from the object is shown
        /// until BindUI runs.
        /// </summary>
        public CtlDocumentCollectionEdit(DocumentCollection documentCollection, bool importExistingFiles)
            : this()
        {
            DocumentCollection = documentCollection;
            chkImportExistingFiles.Checked = importExistingFiles;
        }

        void SetUpBindings()
        {
            //
            // Bind text box.
            //
            txtName.Bind(bindDocumentCollection, DocumentCollection.NameProperty);
            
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
            DocumentCollection.BeginEdit();
            bindDocumentCollection.DataSource = DocumentCollection;

            //
            // Bind child controls
            //
            ctlFolder.BindUI(DocumentCollection.Folder);

        }


        public async Task<DocumentCollection> SaveDocumentCollectionAsync()
        {
            // SaveAsync returns an object that replaces the property, so the event, the recent
            // list and the return value all use the saved copy.
            DocumentCollection = await DocumentCollection.SaveAsync();

            ObjectEventHelper.Instance.OnObjectSaved(this, DocumentCollection);

            // Without a main window, the change goes out as a message instead of a recent-list
            // entry.
            if (FormMain.InstanceExists)
            {                
                FormMain.Instance.AddRecentDocumentCollection(DocumentCollection.Id);
            }
            else
            {
                MessageObjectChanged.TrySendObjectChangedMessage(DocumentCollection);
            }

            return DocumentCollection;
        }



        public void FocusName()
        {
            txtName.Focus();
        }

        public DocumentCollection DocumentCollection { get; private set; }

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
