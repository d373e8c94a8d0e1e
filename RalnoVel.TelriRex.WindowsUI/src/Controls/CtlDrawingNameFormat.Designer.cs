using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI.Controls
{
    public partial class CtlDrawingNameFormat : UserControlBase
    {
        private ErrorProvider errorProvider;
        public System.Windows.Forms.BindingSource bindDrawingNameFormat;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
        private ContextMenuStrip menu;
        private ToolStripMenuItem menuDrawingNumber;
        private ToolStripMenuItem menuRevisionCode;
        private BtnLightweight btnInsertKeyword;
        private LblLabel lblNameFormat;
        private System.Windows.Forms.ToolTip toolTip;
        public TxtTextBox txtNameFormat;
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.Panel pnlLeft;

        public CtlDrawingNameFormat()
        {
            InitializeComponent();
        }

        public override void OnShown()
        {
            base.OnShown();

            if (!IsDesignMode)
                errorProvider.SetIconPadding(txtNameFormat, btnInsertKeyword.Width);
        }

        //------------------------------------------------------------

        [System.ComponentModel.DefaultValue(150)]
        public int TxtNameFormatLocationX
        {
            get
            {
                return pnlLeft.Width;
            }
            set
            {
                pnlLeft.Width = value;
            }
        }

        public string NameFormat
        {
            get
            {
                return txtNameFormat.Text;
            }
            set
            {
                txtNameFormat.Text = value;
            }
        }

        //------------------------------------------------------------

        private void NameFormatInsert(string value)
        {
            NameFormatManager.NameFormatInsert(txtNameFormat, value);
        }

        // Events
        //------------------------------------------------------------

        private void ShowMenuInsertKeyword(object sender, EventArgs e)
        {
            menu.Show(btnInsertKeyword, 0, btnInsertKeyword.Height);
        }

        private void InsertDrawingNumber(object sender, EventArgs e)
        {
            NameFormatInsert("<DrawingNo>");
        }

        private void InsertRevisionCode(object sender, EventArgs e)
        {
            NameFormatInsert("<RevCode>");
        }

        //------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //------------------------------------------------------------

        #region Component designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindDrawingNameFormat = new System.Windows.Forms.BindingSource(components);
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            txtNameFormat = new TxtTextBox();
            menu = new System.Windows.Forms.ContextMenuStrip(components);
            menuDrawingNumber = new System.Windows.Forms.ToolStripMenuItem();
            menuRevisionCode = new System.Windows.Forms.ToolStripMenuItem();
            btnInsertKeyword = new BtnLightweight();
            lblNameFormat = new LblLabel();
            toolTip = new System.Windows.Forms.ToolTip(components);
            pnlLeft = new System.Windows.Forms.Panel();
            pnlFill = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(bindDrawingNameFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            menu.SuspendLayout();
            pnlLeft.SuspendLayout();
            pnlFill.SuspendLayout();
            SuspendLayout();
            // 
            // bindDrawingNameFormat
            // 
            bindDrawingNameFormat.DataSource = typeof(Business.DrawingNameFormat);
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            errorProvider.ContainerControl = this;
            errorProvider.DataSource = bindDrawingNameFormat;
            // 
            // txtNameFormat
            // 
            txtNameFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindDrawingNameFormat, "Value", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            txtNameFormat.Dock = System.Windows.Forms.DockStyle.Left;
            helpProvider.SetHelpKeyword(txtNameFormat, "drawing-name-format.htm");
            helpProvider.SetHelpNavigator(txtNameFormat, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider.SetHelpString(txtNameFormat, "");
            txtNameFormat.Location = new System.Drawing.Point(0, 0);
            txtNameFormat.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            txtNameFormat.MaxLength = 255;
            txtNameFormat.Name = "txtNameFormat";
            helpProvider.SetShowHelp(txtNameFormat, true);
            txtNameFormat.Size = new System.Drawing.Size(400, 23);
            txtNameFormat.TabIndex = 0;
            // 
            // menu
            // 
            menu.Items.AddRange(new ToolStripItem[] { menuDrawingNumber, menuRevisionCode });
            menu.Name = "menu";
            menu.Size = new System.Drawing.Size(164, 48);
            // 
            // menuDrawingNumber
            // 
            menuDrawingNumber.Name = "menuDrawingNumber";
            menuDrawingNumber.Size = new System.Drawing.Size(163, 22);
            menuDrawingNumber.Text = "&Drawing number";
            menuDrawingNumber.Click += new EventHandler(InsertDrawingNumber);
            // 
            // menuRevisionCode
            // 
            menuRevisionCode.Name = "menuRevisionCode";
            menuRevisionCode.Size = new System.Drawing.Size(163, 22);
            menuRevisionCode.Text = "&Revision code";
            menuRevisionCode.Click += new EventHandler(InsertRevisionCode);
            // 
            // btnInsertKeyword
            // 
            btnInsertKeyword.Dock = System.Windows.Forms.DockStyle.Left;
            helpProvider.SetHelpKeyword(btnInsertKeyword, "drawing-name-format.htm");
            helpProvider.SetHelpNavigator(btnInsertKeyword, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider.SetHelpString(btnInsertKeyword, "");
            btnInsertKeyword.Image = Resources.Plus16;
            btnInsertKeyword.IsLightweight = true;
            btnInsertKeyword.Location = new System.Drawing.Point(400, 0);
            btnInsertKeyword.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnInsertKeyword.Name = "btnInsertKeyword";
            helpProvider.SetShowHelp(btnInsertKeyword, true);
            btnInsertKeyword.Size = new System.Drawing.Size(23, 23);
            btnInsertKeyword.TabIndex = 1;
            toolTip.SetToolTip(btnInsertKeyword, "Insert keyword placeholder");
            btnInsertKeyword.Click += new EventHandler(ShowMenuInsertKeyword);
            // 
            // lblNameFormat
            // 
            lblNameFormat.AutoEllipsis = true;
            lblNameFormat.AutoSize = true;
            helpProvider.SetHelpKeyword(lblNameFormat, "drawing-name-format.htm");
            helpProvider.SetHelpNavigator(lblNameFormat, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider.SetHelpString(lblNameFormat, "");
            lblNameFormat.Location = new System.Drawing.Point(3, 3);
            lblNameFormat.Name = "lblNameFormat";
            helpProvider.SetShowHelp(lblNameFormat, true);
            lblNameFormat.Size = new System.Drawing.Size(126, 15);
            lblNameFormat.TabIndex = 0;
            lblNameFormat.Text = "Drawing name format:";
            // 
            // pnlLeft
            // 
            pnlLeft.Controls.Add(lblNameFormat);
            pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            pnlLeft.Location = new System.Drawing.Point(0, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new System.Drawing.Size(150, 23);
            pnlLeft.TabIndex = 0;
            // 
            // pnlFill
            // 
            pnlFill.Controls.Add(btnInsertKeyword);
            pnlFill.Controls.Add(txtNameFormat);
            pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFill.Location = new System.Drawing.Point(150, 0);
            pnlFill.Name = "pnlFill";
            pnlFill.Size = new System.Drawing.Size(439, 23);
            pnlFill.TabIndex = 1;
            // 
            // CtlDrawingNameFormat
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            Controls.Add(pnlFill);
            Controls.Add(pnlLeft);
            helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            helpProvider.SetHelpString(this, "");
            Name = "CtlDrawingNameFormat";
            helpProvider.SetShowHelp(this, true);
            Size = new System.Drawing.Size(589, 23);
            ((System.ComponentModel.ISupportInitialize)(bindDrawingNameFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            menu.ResumeLayout(false);
            pnlLeft.ResumeLayout(false);
            pnlLeft.PerformLayout();
            pnlFill.ResumeLayout(false);
            pnlFill.PerformLayout();
            ResumeLayout(false);

        }

        #endregion Component designer generated code
    }
}
