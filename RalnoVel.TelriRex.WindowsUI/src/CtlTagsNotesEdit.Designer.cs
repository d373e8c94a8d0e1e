namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlTagsNotesEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.split = new System.Windows.Forms.SpltContainer();
            this.pnlTags = new System.Windows.Forms.Panel();
            this.ctlTagsEdit = new Dravidor.Windows.CtlTagsEdit();
            this.pnlTagsTop = new System.Windows.Forms.Panel();
            this.btnCopyTags = new System.Windows.Forms.BtnLightweight();
            this.lblTags = new System.Windows.Forms.LblHeadingMed();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.pnlNotesFill = new System.Windows.Forms.Panel();
            this.txtNotes = new System.Windows.Forms.TxtTextBox();
            this.pnlNotesTop = new System.Windows.Forms.Panel();
            this.ctlTextBoxCaseChanger = new Dravidor.Windows.CtlTextBoxCaseChanger();
            this.lblNotes = new System.Windows.Forms.LblHeadingMed();
            this.btnCopyNotes = new System.Windows.Forms.BtnLightweight();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.pnlTags.SuspendLayout();
            this.pnlTagsTop.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.pnlNotesFill.SuspendLayout();
            this.pnlNotesTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.SuspendLayout();
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split.Location = new System.Drawing.Point(0, 0);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.pnlTags);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.pnlNotes);
            this.split.Size = new System.Drawing.Size(480, 320);
            this.split.SplitterDistance = 175;
            this.split.TabIndex = 0;
            // 
            // pnlTags
            // 
            this.pnlTags.Controls.Add(this.ctlTagsEdit);
            this.pnlTags.Controls.Add(this.pnlTagsTop);
            this.pnlTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTags.Location = new System.Drawing.Point(0, 0);
            this.pnlTags.Name = "pnlTags";
            this.pnlTags.Size = new System.Drawing.Size(480, 175);
            this.pnlTags.TabIndex = 0;
            // 
            // ctlTagsEdit
            // 
            this.ctlTagsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTagsEdit.Location = new System.Drawing.Point(0, 29);
            this.ctlTagsEdit.Name = "ctlTagsEdit";
            this.ctlTagsEdit.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ctlTagsEdit.Size = new System.Drawing.Size(480, 146);
            this.ctlTagsEdit.TabIndex = 0;
            // 
            // pnlTagsTop
            // 
            this.pnlTagsTop.Controls.Add(this.btnCopyTags);
            this.pnlTagsTop.Controls.Add(this.lblTags);
            this.pnlTagsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTagsTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTagsTop.MaximumSize = new System.Drawing.Size(406, 29);
            this.pnlTagsTop.Name = "pnlTagsTop";
            this.pnlTagsTop.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.pnlTagsTop.Size = new System.Drawing.Size(406, 29);
            this.pnlTagsTop.TabIndex = 0;
            // 
            // btnCopyTags
            // 
            this.btnCopyTags.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCopyTags.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyTags.IsLightweight = true;
            this.btnCopyTags.Location = new System.Drawing.Point(383, 6);
            this.btnCopyTags.Name = "btnCopyTags";
            this.btnCopyTags.Size = new System.Drawing.Size(23, 23);
            this.btnCopyTags.TabIndex = 1;
            this.btnCopyTags.Visible = false;
            // 
            // lblTags
            // 
            this.lblTags.AutoSize = true;
            this.lblTags.Location = new System.Drawing.Point(2, 4);
            this.lblTags.Name = "lblTags";
            this.lblTags.Size = new System.Drawing.Size(40, 21);
            this.lblTags.TabIndex = 0;
            this.lblTags.Text = "Tags";
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.pnlNotesFill);
            this.pnlNotes.Controls.Add(this.pnlNotesTop);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.Location = new System.Drawing.Point(0, 0);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(480, 141);
            this.pnlNotes.TabIndex = 0;
            // 
            // pnlNotesFill
            // 
            this.pnlNotesFill.Controls.Add(this.txtNotes);
            this.pnlNotesFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotesFill.Location = new System.Drawing.Point(0, 29);
            this.pnlNotesFill.Name = "pnlNotesFill";
            this.pnlNotesFill.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlNotesFill.Size = new System.Drawing.Size(480, 112);
            this.pnlNotesFill.TabIndex = 1;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.HideSelection = false;
            this.txtNotes.Location = new System.Drawing.Point(6, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(468, 112);
            this.txtNotes.TabIndex = 0;
            // 
            // pnlNotesTop
            // 
            this.pnlNotesTop.Controls.Add(this.ctlTextBoxCaseChanger);
            this.pnlNotesTop.Controls.Add(this.lblNotes);
            this.pnlNotesTop.Controls.Add(this.btnCopyNotes);
            this.pnlNotesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotesTop.Location = new System.Drawing.Point(0, 0);
            this.pnlNotesTop.Name = "pnlNotesTop";
            this.pnlNotesTop.Padding = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.pnlNotesTop.Size = new System.Drawing.Size(480, 29);
            this.pnlNotesTop.TabIndex = 1;
            // 
            // ctlTextBoxCaseChanger
            // 
            this.ctlTextBoxCaseChanger.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctlTextBoxCaseChanger.Location = new System.Drawing.Point(428, 6);
            this.ctlTextBoxCaseChanger.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ctlTextBoxCaseChanger.Name = "ctlTextBoxCaseChanger";
            this.ctlTextBoxCaseChanger.Size = new System.Drawing.Size(23, 23);
            this.ctlTextBoxCaseChanger.TabIndex = 1;
            this.ctlTextBoxCaseChanger.TextBox = this.txtNotes;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(2, 4);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(51, 21);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Notes";
            // 
            // btnCopyNotes
            // 
            this.btnCopyNotes.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCopyNotes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyNotes.IsLightweight = true;
            this.btnCopyNotes.Location = new System.Drawing.Point(451, 6);
            this.btnCopyNotes.Name = "btnCopyNotes";
            this.btnCopyNotes.Size = new System.Drawing.Size(23, 23);
            this.btnCopyNotes.TabIndex = 2;
            this.btnCopyNotes.Visible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataSource = this.bindObject;
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.ITagsNotes);
            // 
            // CtlTagsNotesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.split);
            this.Name = "CtlTagsNotesEdit";
            this.Size = new System.Drawing.Size(480, 320);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            this.pnlTags.ResumeLayout(false);
            this.pnlTagsTop.ResumeLayout(false);
            this.pnlTagsTop.PerformLayout();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotesFill.ResumeLayout(false);
            this.pnlNotesFill.PerformLayout();
            this.pnlNotesTop.ResumeLayout(false);
            this.pnlNotesTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SpltContainer split;
        private System.Windows.Forms.Panel pnlTags;
        public Dravidor.Windows.CtlTagsEdit ctlTagsEdit;
        private System.Windows.Forms.Panel pnlTagsTop;
        private System.Windows.Forms.LblHeadingMed lblTags;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.Panel pnlNotesFill;
        public System.Windows.Forms.TxtTextBox txtNotes;
        private System.Windows.Forms.Panel pnlNotesTop;
        private Dravidor.Windows.CtlTextBoxCaseChanger ctlTextBoxCaseChanger;
        private System.Windows.Forms.LblHeadingMed lblNotes;
        public System.Windows.Forms.BindingSource bindObject;
        private System.Windows.Forms.ErrorProvider errorProvider;
        public System.Windows.Forms.BtnLightweight btnCopyTags;
        public System.Windows.Forms.BtnLightweight btnCopyNotes;
    }
}
