using System.Windows.Forms;
namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard {

    /// <summary>
    /// Project wizard page. Email boxes.
    /// </summary>
    public class Page4EmailBoxes : PageBase {

        #region Member Attributes

        private System.Collections.Generic.List<CtlEmailBoxEdit> m_controls = new System.Collections.Generic.List<CtlEmailBoxEdit>();

        #endregion

        #region Constructor and Destructor

        public Page4EmailBoxes() {
            InitializeComponent();
            this.Prompt = RalnoVel.TelriRex.WindowsUI.StringsCtw.AddEmailBoxes;
        }

        #endregion

        /// <summary>
        /// Key to pass to the help function to get more info about this dialog.
        /// </summary>
        public override string HelpKeyword {
            get { return "email-box"; }
        }

        /// <summary>
        /// This is the last page which triggers the save.
        /// </summary>
        public override bool IsCommitPage {
            get { return true; }
        }

        /// <summary>
        /// Run when the page is displayed by the Wizard. Get the data
        /// and bind it to controls.
        /// </summary>
        public override void BindUI() {
            base.BindUI();
            foreach (CtlEmailBoxEdit ctl in m_controls) {
                ctl.BindUI(this.Project.FolderPath);
                pnlEmailBoxes.Controls.Add(ctl);
                ctl.BringToFront();
            }
            if (m_controls.Count > 0) m_controls[0].FocusName();
        }

        /// <summary>
        /// Runs when the wizard moves to next page.
        /// </summary>
        public override void UnbindUI() {
            foreach (CtlEmailBoxEdit ctl in m_controls) {
                ctl.bindEmailBox.Unbind(true);
                ctl.bindFolder.Unbind(true);
                ctl.EmailBox.ApplyEdit();
            }
            base.UnbindUI();
        }

        #region Export and Import Email Boxes

        /// <summary>
        /// Load the email box controls from the project template.
        /// </summary>
        /// <param name="projectTemplate"></param>
        public void LoadFromProjectTemplate(RalnoVel.TelriRex.Business.ProjectTemplate projectTemplate) {
            for (int i = m_controls.Count - 1; i >= 0; i--) {
                CtlEmailBoxEdit ctl = m_controls[i];
                DeleteEmailBox(ctl);
            }
            if (projectTemplate == null) return;
            foreach (RalnoVel.TelriRex.Business.ProjectTemplateEmailBox projectTemplateEmailBox in projectTemplate.EmailBoxes) {
                RalnoVel.TelriRex.Business.EmailBox emailBox = AddEmailBox(projectTemplateEmailBox.ImportExistingFiles, false);
                emailBox.LoadFromProjectTemplateEmailBox(projectTemplateEmailBox);
            }
        }

        /// <summary>
        /// Get the email box business objects.
        /// </summary>
        /// <returns>Email box business objects</returns>
        public RalnoVel.TelriRex.Business.EmailBox[] GetEmailBoxes() {
            var list = new System.Collections.Generic.List<RalnoVel.TelriRex.Business.EmailBox>();
            foreach (CtlEmailBoxEdit ctl in m_controls) list.Add(ctl.EmailBox);
            return list.ToArray();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns true when there are one or more email box controls
        /// on this page.
        /// </summary>
        public bool HasEmailBoxes {
            get { return m_controls.Count > 0; }
        }

        #endregion

        #region Save

        /// <summary>
        /// Save the email boxes to the database.
        /// </summary>
        public async System.Threading.Tasks.Task SaveEmailBoxesAsync() {
            foreach (CtlEmailBoxEdit ctl in m_controls) await ctl.SaveEmailBoxAsync();
        }

        /// <summary>
        /// Get the email boxes that will import existing files.
        /// </summary>
        /// <returns></returns>
        public RalnoVel.TelriRex.Business.EmailBox[] GetEmailBoxesToImportExistingFiles() {
            var list = new System.Collections.Generic.List<RalnoVel.TelriRex.Business.EmailBox>();
            foreach (CtlEmailBoxEdit ctl in m_controls) {
                if (ctl.ImportExistingFiles) list.Add(ctl.EmailBox);
            }
            return list.ToArray();
        }

        #endregion

        #region Add and Delete Email Boxes

        private void AddEmailBox(object sender, System.EventArgs e) {
            AddEmailBox(true, true);
        }

        private RalnoVel.TelriRex.Business.EmailBox AddEmailBox(bool importExistingFiles, bool bindUI) {
            RalnoVel.TelriRex.Business.EmailBox emailBox = RalnoVel.TelriRex.Business.EmailBox.NewProjectEmailBox(this.Project);
            SetUpEmailBox(emailBox, importExistingFiles, bindUI);
            return emailBox;
        }

        private CtlEmailBoxEdit SetUpEmailBox(RalnoVel.TelriRex.Business.EmailBox emailBox, bool importExistingFiles, bool bindUI) {
            CtlEmailBoxEdit ctl = new CtlEmailBoxEdit(emailBox, importExistingFiles);
            ctl.Height += 18;
            ctl.btnDelete.Tag = ctl;
            ctl.btnDelete.Click += this.DeleteEmailBox;
            if (bindUI) ctl.BindUI(this.Project.FolderPath);
            ctl.bindEmailBox.CurrentItemChanged += this.OnCurrentItemChanged;
            ctl.Dock = System.Windows.Forms.DockStyle.Top;
            pnlEmailBoxes.Controls.Add(ctl);
            m_controls.Add(ctl);
            ctl.BringToFront();
            if (bindUI) ctl.FocusName();
            OnCurrentItemChanged();
            return ctl;
        }

        private void DeleteEmailBox(object sender, System.EventArgs e) {
            System.Windows.Forms.Button btn = (System.Windows.Forms.Button)sender;
            CtlEmailBoxEdit ctl = (CtlEmailBoxEdit)btn.Tag;
            DeleteEmailBox(ctl);
        }

        private void DeleteEmailBox(CtlEmailBoxEdit ctl) {
            if (ctl.bindEmailBox.Current != null) ctl.bindEmailBox.Unbind(false);
            ctl.bindEmailBox.CurrentItemChanged -= this.OnCurrentItemChanged;
            ctl.btnDelete.Click -= DeleteEmailBox;
            pnlEmailBoxes.Controls.Remove(ctl);
            m_controls.Remove(ctl);
            OnCurrentItemChanged();
        }

        #endregion

        #region Validation

        private void OnCurrentItemChanged(object sender, System.EventArgs e) {
            OnCurrentItemChanged();
        }

        private void OnCurrentItemChanged() {
            bool isValid = true;
            foreach (CtlEmailBoxEdit ctl in m_controls) {
                if (!ctl.EmailBox.IsValid) {
                    isValid = false;
                    break;
                }
            }
            this.Wizard.NextEnabled = isValid;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pnlEmailBoxes = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.BtnButton();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlEmailBoxes);
            this.pnlContent.Controls.Add(this.pnlTop);
            // 
            // pnlEmailBoxes
            // 
            this.pnlEmailBoxes.AutoScroll = true;
            this.pnlEmailBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmailBoxes.Location = new System.Drawing.Point(0, 68);
            this.pnlEmailBoxes.Name = "pnlEmailBoxes";
            this.pnlEmailBoxes.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlEmailBoxes.Size = new System.Drawing.Size(640, 251);
            this.pnlEmailBoxes.TabIndex = 3;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 68);
            this.pnlTop.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(200, 29);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add an email box";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += this.AddEmailBox;
            // 
            // Page4EmailBoxes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page4EmailBoxes";
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlEmailBoxes;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.BtnButton btnAdd;
        #endregion
    }
}
