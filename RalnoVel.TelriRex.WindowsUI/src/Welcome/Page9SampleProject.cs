/*
 * Wizard page that asks whether to add a sample project and where its folder goes, editing the
 * SampleProject object held by FormWelcomeWizard. The checkbox and folder browser are bound to its
 * IsEnabled and Folder properties. The folder browser and its tip are enabled only while IsEnabled
 * is true. BindUI opens a CSLA edit and binds the object, and UnbindUI detaches the controls and
 * then applies that edit.
 */
using System.Windows.Forms;
using Csla;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    /// <summary>
    /// Page9
    /// </summary>
    public class Page9SampleProject : PageBase
    {
        #region Winforms Designer Generated Members

        #region Fields
        private System.Windows.Forms.LblLabel lblBlurb;
        private System.Windows.Forms.ChkCheckBox chkIsEnabled;
        private System.Windows.Forms.LblLabel lblFolder;
        private Dravidor.Windows.CtlFileFolderBrowser ctlFolder;
        private System.Windows.Forms.LblLabel lblFolderTip;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Page9 constructor
        /// </summary>
        public Page9SampleProject() : base()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the designer code assigns null to this
            // ErrorProvider.
            ctlFolder.ErrorProvider = ewiObject;
            SetUpBindings();
            Prompt = StringsCtw.DoYouWantToAddASampleProject;
        }

        private void SetUpBindings()
        {
            chkIsEnabled.Bind(bindObject, SampleProject.IsEnabledProperty);
            ctlFolder.Bind(bindObject, SampleProject.FolderProperty);
            // Both enable bindings follow IsEnabled, so clearing the checkbox greys out the folder
            // browser and its tip.
            ctlFolder.BindEnabled(bindObject, SampleProject.IsEnabledProperty);
            lblFolderTip.BindEnabled(bindObject, SampleProject.IsEnabledProperty);
        }
        #endregion

        #region BindUI etc
        public override bool IsCommitPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Read from the wizard on each access, so binding and edit calls all reach the object the
        /// wizard holds.
        /// </summary>
        private SampleProject SampleProject
        {
            get
            {
                return FormWelcomeWizard.SampleProject;
            }
        }

        public override void BindUI()
        {
            base.BindUI();
            // BeginEdit runs before DataSource is set, so the edit snapshot exists before any
            // control writes a value.
            SampleProject.BeginEdit();
            bindObject.DataSource = SampleProject;
        }

        public override void UnbindUI()
        {
            // The controls are unbound before ApplyEdit, so the edit is committed only after they
            // release the object.
            bindObject.Unbind(true);
            SampleProject.ApplyEdit();
            base.UnbindUI();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page9SampleProject));
            this.lblBlurb = new System.Windows.Forms.LblLabel();
            this.chkIsEnabled = new System.Windows.Forms.ChkCheckBox();
            this.lblFolder = new System.Windows.Forms.LblLabel();
            this.ctlFolder = new Dravidor.Windows.CtlFileFolderBrowser();
            this.lblFolderTip = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlBlurb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.WindowsUI.Welcome.SampleProject);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lblFolderTip);
            this.pnlContent.Controls.Add(this.lblFolder);
            this.pnlContent.Controls.Add(this.ctlFolder);
            this.pnlContent.Controls.Add(this.chkIsEnabled);
            this.pnlContent.Size = new System.Drawing.Size(700, 319);
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Controls.Add(this.lblBlurb);
            this.pnlBlurb.Size = new System.Drawing.Size(700, 81);
            // 
            // lblBlurb
            // 
            this.lblBlurb.AutoSize = true;
            this.lblBlurb.Location = new System.Drawing.Point(9, 15);
            this.lblBlurb.Name = "lblBlurb";
            this.lblBlurb.Size = new System.Drawing.Size(513, 45);
            this.lblBlurb.TabIndex = 0;
            this.lblBlurb.Text = "The sample project includes some documents, drawings, emails and bookmarks.\r\n\r\nYo" +
    "u can add, edit and delete records, and you can delete the project when it\'s no" +
    " longer needed.";
            // 
            // chkIsEnabled
            // 
            this.chkIsEnabled.AutoSize = true;
            this.chkIsEnabled.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkIsEnabled.Location = new System.Drawing.Point(12, 6);
            this.chkIsEnabled.Name = "chkIsEnabled";
            this.chkIsEnabled.Size = new System.Drawing.Size(175, 25);
            this.chkIsEnabled.TabIndex = 0;
            this.chkIsEnabled.Text = "Add a sample project";
            this.chkIsEnabled.UseVisualStyleBackColor = true;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblFolder.Location = new System.Drawing.Point(8, 55);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(57, 21);
            this.lblFolder.TabIndex = 1;
            this.lblFolder.Text = "Folder:";
            // 
            // ctlFolder
            // 
            this.ctlFolder.ErrorProvider = null;
            this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFolder.Location = new System.Drawing.Point(228, 52);
            this.ctlFolder.Margin = new System.Windows.Forms.Padding(3, 18, 3, 3);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new System.Drawing.Size(423, 38);
            this.ctlFolder.TabIndex = 2;
            this.ctlFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
            // 
            // lblFolderTip
            // 
            this.lblFolderTip.AutoSize = true;
            this.lblFolderTip.Location = new System.Drawing.Point(225, 96);
            this.lblFolderTip.Name = "lblFolderTip";
            this.lblFolderTip.Size = new System.Drawing.Size(388, 60);
            this.lblFolderTip.TabIndex = 3;
            this.lblFolderTip.Text = resources.GetString("lblFolderTip.Text");
            // 
            // Page9SampleProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page9SampleProject";
            this.Size = new System.Drawing.Size(700, 400);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlBlurb.ResumeLayout(false);
            this.pnlBlurb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
