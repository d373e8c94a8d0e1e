/*
 * Provides a labelled text box for a document name format, with a drop-down button whose menu
 * inserts keyword tokens and an optional copy button. Each menu item's Click handler passes a
 * fixed token to NameFormatInsert, which edits the text box and then raises ValueInserted. SetUp
 * and ShowBtnCopy both set the error icon padding on the text box. The width property resizes the
 * text box and moves the insert button to follow its right edge.
 */
namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlDocumentNameFormat : Dravidor.Windows.Base.UserControlBase
    {
        /// <summary>
        /// Starts at Width230 to match the 230 pixel text box built in InitializeComponent. The
        /// property setter does not run at construction, so the first layout comes from the
        /// designer values.
        /// </summary>
        private DocumentNameFormatWidth m_width = DocumentNameFormatWidth.Width230;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its initializer runs before the constructor body, so the provider already exists when
        /// InitializeComponent sets the insert button's help string.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();

        public CtlDocumentNameFormat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calling this after ShowBtnCopy sets the padding back to the insert button's width alone,
        /// because each SetIconPadding call replaces the previous padding.
        /// </summary>
        public void SetUp(string labelTextWithoutColon, System.Windows.Forms.ErrorProvider errorProvider)
        {
            // The colon is added here, so callers pass the label text without one.
            lblLabel.Text = labelTextWithoutColon + ":";

            // The error icon is pushed right by the insert button's width so it lands past the
            // button rather than on top of it.
            errorProvider.SetIconPadding(this.txtValue, this.btnInsertKeyword.Width);
        }

        public void ShowBtnCopy(System.Windows.Forms.ErrorProvider errorProvider)
        {
            this.btnCopy.Visible = true;

            // With the copy button shown, the padding has to cover both buttons, e.g. 23 + 23 = 46
            // pixels at design size.
            errorProvider.SetIconPadding(this.txtValue, this.btnInsertKeyword.Width + this.btnCopy.Width);
        }

        /// <summary>
        /// Every keyword insert goes through here so that ValueInserted fires after each menu
        /// choice.
        /// </summary>
        private void NameFormatInsert(string value)
        {
            // The event is raised only after this call returns, so if it throws, ValueInserted
            // does not fire.
            WindowsUI.Controls.NameFormatManager.NameFormatInsert(this.txtValue, value);
            OnValueInserted();
        }

        /// <summary>
        /// These three handlers are attached to the menu items' Click events in
        /// InitializeComponent.
        /// </summary>
        private void InsertDocumentNumber(object sender, System.EventArgs e)
        {
            NameFormatInsert("<DocumentNo>");
        }

        private void InsertTitle1(object sender, System.EventArgs e)
        {
            NameFormatInsert("<Title1>");
        }

        private void InsertRevisionCode(object sender, System.EventArgs e)
        {
            NameFormatInsert("<RevCode>");
        }

        #region Public Properties

        /// <summary>
        /// This must match the field's initial value so the designer does not serialize the
        /// default.
        /// </summary>
        [System.ComponentModel.DefaultValue(DocumentNameFormatWidth.Width230)]
        public DocumentNameFormatWidth DocumentNameFormatWidth
        {
            get { return m_width; }
            set
            {
                m_width = value;

                // Any value other than Width230 gives the 400 pixel width.
                if (m_width == DocumentNameFormatWidth.Width230)
                    this.txtValue.Width = 230;
                else
                    this.txtValue.Width = 400;

                // The insert button is moved to sit flush against the new right edge of the text
                // box, e.g. at X 230 or 400.
                this.btnInsertKeyword.Location = new System.Drawing.Point(this.txtValue.Location.X + this.txtValue.Width, this.btnInsertKeyword.Location.Y);
            }
        }

        #endregion

        #region Event ValueInserted

        public event System.EventHandler ValueInserted;

        /// <summary>
        /// Raised only after the text has been changed, with empty event args.
        /// </summary>
        private void OnValueInserted()
        {
            // The null check skips the call when no handler is subscribed, which would otherwise
            // throw.
            if (this.ValueInserted != null)
                this.ValueInserted(this, System.EventArgs.Empty);
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The menu and toolTip are created with components as their container, so disposing it
            // disposes them as well.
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
            components = new System.ComponentModel.Container();
            lblLabel = new System.Windows.Forms.LblLabel();
            txtValue = new System.Windows.Forms.TxtTextBox();
            btnInsertKeyword = new System.Windows.Forms.BtnDropDown();
            menu = new System.Windows.Forms.ContextMenuStrip(components);
            menuDocumentNumber = new System.Windows.Forms.ToolStripMenuItem();
            menuTitle1 = new System.Windows.Forms.ToolStripMenuItem();
            menuRevisionCode = new System.Windows.Forms.ToolStripMenuItem();
            toolTip = new System.Windows.Forms.ToolTip(components);
            btnCopy = new System.Windows.Forms.BtnLightweight();
            pnlLeft = new System.Windows.Forms.Panel();
            pnlFill = new System.Windows.Forms.Panel();
            menu.SuspendLayout();
            pnlLeft.SuspendLayout();
            pnlFill.SuspendLayout();
            SuspendLayout();
            // 
            // lblLabel
            // 
            lblLabel.AutoSize = true;
            lblLabel.Location = new System.Drawing.Point(3, 6);
            lblLabel.Name = "lblLabel";
            lblLabel.Size = new System.Drawing.Size(81, 15);
            lblLabel.TabIndex = 0;
            lblLabel.Text = "Name format:";
            // 
            // txtValue
            // 
            txtValue.Dock = System.Windows.Forms.DockStyle.Left;
            txtValue.Location = new System.Drawing.Point(0, 3);
            txtValue.MaxLength = 255;
            txtValue.Name = "txtValue";
            txtValue.Size = new System.Drawing.Size(230, 23);
            txtValue.TabIndex = 0;
            // 
            // btnInsertKeyword
            // 
            btnInsertKeyword.Dock = System.Windows.Forms.DockStyle.Left;
            btnInsertKeyword.DropDownMenu = menu;
            helpProvider.SetHelpString(btnInsertKeyword, "");
            btnInsertKeyword.Image = Properties.Resources.Plus16;
            btnInsertKeyword.IsLightweight = true;
            btnInsertKeyword.Location = new System.Drawing.Point(230, 3);
            btnInsertKeyword.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            btnInsertKeyword.Name = "btnInsertKeyword";
            btnInsertKeyword.Size = new System.Drawing.Size(23, 23);
            btnInsertKeyword.TabIndex = 2;
            // 
            // menu
            // 
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuDocumentNumber, menuTitle1, menuRevisionCode });
            menu.Name = "menu";
            menu.Size = new System.Drawing.Size(176, 70);
            // 
            // menuDocumentNumber
            // 
            menuDocumentNumber.Name = "menuDocumentNumber";
            menuDocumentNumber.Size = new System.Drawing.Size(175, 22);
            menuDocumentNumber.Text = "Document number";
            menuDocumentNumber.Click += InsertDocumentNumber;
            // 
            // menuTitle1
            // 
            menuTitle1.Name = "menuTitle1";
            menuTitle1.Size = new System.Drawing.Size(175, 22);
            menuTitle1.Text = "Title 1";
            menuTitle1.Click += InsertTitle1;
            // 
            // menuRevisionCode
            // 
            menuRevisionCode.Name = "menuRevisionCode";
            menuRevisionCode.Size = new System.Drawing.Size(175, 22);
            menuRevisionCode.Text = "Revision code";
            menuRevisionCode.Click += InsertRevisionCode;
            // 
            // btnCopy
            // 
            btnCopy.Dock = System.Windows.Forms.DockStyle.Left;
            btnCopy.Image = Properties.Resources.Copy16;
            btnCopy.IsLightweight = true;
            btnCopy.Location = new System.Drawing.Point(253, 3);
            btnCopy.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(23, 23);
            btnCopy.TabIndex = 3;
            btnCopy.Visible = false;
            // 
            // pnlLeft
            // 
            pnlLeft.Controls.Add(lblLabel);
            pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            pnlLeft.Location = new System.Drawing.Point(0, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new System.Drawing.Size(150, 29);
            pnlLeft.TabIndex = 0;
            // 
            // pnlFill
            // 
            pnlFill.Controls.Add(btnCopy);
            pnlFill.Controls.Add(btnInsertKeyword);
            pnlFill.Controls.Add(txtValue);
            pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFill.Location = new System.Drawing.Point(150, 0);
            pnlFill.Name = "pnlFill";
            pnlFill.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            pnlFill.Size = new System.Drawing.Size(462, 29);
            pnlFill.TabIndex = 1;
            // 
            // CtlDocumentNameFormat
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlFill);
            Controls.Add(pnlLeft);
            Name = "CtlDocumentNameFormat";
            Size = new System.Drawing.Size(612, 29);
            menu.ResumeLayout(false);
            pnlLeft.ResumeLayout(false);
            pnlLeft.PerformLayout();
            pnlFill.ResumeLayout(false);
            pnlFill.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Public, so owners can read or set the format text directly. ValueInserted is not raised
        /// for such edits, only for menu inserts.
        /// </summary>
        public System.Windows.Forms.TxtTextBox txtValue;
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menuDocumentNumber;
        private System.Windows.Forms.ToolStripMenuItem menuRevisionCode;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.LblLabel lblLabel;
        private System.Windows.Forms.BtnDropDown btnInsertKeyword;
        private System.Windows.Forms.ToolStripMenuItem menuTitle1;
        /// <summary>
        /// Public and hidden at design time. ShowBtnCopy makes it visible and widens the padding to
        /// cover it.
        /// </summary>
        public System.Windows.Forms.BtnLightweight btnCopy;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlFill;
    }
}
