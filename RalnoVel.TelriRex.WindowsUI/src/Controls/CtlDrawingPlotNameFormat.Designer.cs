using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI.Controls
{
    public partial class CtlDrawingPlotNameFormat : UserControlBase
    {
        public System.Windows.Forms.BindingSource bindDrawingPlotNameFormat;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.TxtTextBox txtNameFormat;
        private System.Windows.Forms.LblLabel lblNameFormat;
        private System.Windows.Forms.BtnDropDown btnInsertKeyword;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlFill;

        public CtlDrawingPlotNameFormat()
            : base()
        {
            InitializeComponent();
            SetUpMenu();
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

        private void InsertNameFormat(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;

            if (menu == null)
                return;

            NameFormatInsert(menu.Tag.ToString());
        }

        //------------------------------------------------------------

        private void SetUpMenu()
        {
            AddMenuItem(Business.StringsCtb.DrawingName, "<DrawingName>");

            AddMenuItem(Business.StringsCtb.Title1, "<Title1>");
            AddMenuItem(Business.StringsCtb.Title2, "<Title2>");
            AddMenuItem(Business.StringsCtb.Title3, "<Title3>");
            AddMenuItem(Business.StringsCtb.Title4, "<Title4>");
            menu.Items.Add("-");
            AddMenuItem(Business.StringsCtb.ModelName, "<ModelName>");
            menu.Items.Add("-");
            AddMenuItem(Business.StringsCtb.ProjectNumber, "<ProjectNo>");
            AddMenuItem(Business.StringsCtb.ProjectAlternativeNumber, "<ProjectAltNo>");
            AddMenuItem(Business.StringsCtb.ProjectName, "<ProjectName>");
        }

        //------------------------------------------------------------

        private void AddMenuItem(string text, string format)
        {
            ToolStripMenuItem item = ControlExtensions.Add(menu.Items, text, new EventHandler(InsertNameFormat));
            item.Tag = format;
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
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            bindDrawingPlotNameFormat = new System.Windows.Forms.BindingSource(components);
            txtNameFormat = new TxtTextBox();
            menu = new System.Windows.Forms.ContextMenuStrip(components);
            lblNameFormat = new LblLabel();
            btnInsertKeyword = new BtnDropDown();
            toolTip = new System.Windows.Forms.ToolTip(components);
            pnlLeft = new System.Windows.Forms.Panel();
            pnlFill = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindDrawingPlotNameFormat)).BeginInit();
            pnlLeft.SuspendLayout();
            pnlFill.SuspendLayout();
            SuspendLayout();
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            errorProvider.ContainerControl = this;
            errorProvider.DataSource = bindDrawingPlotNameFormat;
            // 
            // bindDrawingPlotNameFormat
            // 
            bindDrawingPlotNameFormat.DataSource = typeof(Business.DrawingPlotNameFormat);
            // 
            // txtNameFormat
            // 
            txtNameFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindDrawingPlotNameFormat, "Value", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            txtNameFormat.Dock = System.Windows.Forms.DockStyle.Left;
            helpProvider.SetHelpKeyword(txtNameFormat, "plot-name-format.htm");
            helpProvider.SetHelpNavigator(txtNameFormat, System.Windows.Forms.HelpNavigator.Topic);
            errorProvider.SetIconPadding(txtNameFormat, 23);
            txtNameFormat.Location = new System.Drawing.Point(0, 0);
            txtNameFormat.MaxLength = 255;
            txtNameFormat.Name = "txtNameFormat";
            helpProvider.SetShowHelp(txtNameFormat, true);
            txtNameFormat.Size = new System.Drawing.Size(400, 23);
            txtNameFormat.TabIndex = 0;
            // 
            // menu
            // 
            menu.Name = "menu";
            menu.Size = new System.Drawing.Size(61, 4);
            // 
            // lblNameFormat
            // 
            lblNameFormat.AutoEllipsis = true;
            lblNameFormat.AutoSize = true;
            helpProvider.SetHelpKeyword(lblNameFormat, "plot-name-format.htm");
            helpProvider.SetHelpNavigator(lblNameFormat, System.Windows.Forms.HelpNavigator.Topic);
            lblNameFormat.Location = new System.Drawing.Point(3, 3);
            lblNameFormat.Name = "lblNameFormat";
            helpProvider.SetShowHelp(lblNameFormat, true);
            lblNameFormat.Size = new System.Drawing.Size(103, 15);
            lblNameFormat.TabIndex = 0;
            lblNameFormat.Text = "Plot name format:";
            // 
            // btnInsertKeyword
            // 
            btnInsertKeyword.Dock = System.Windows.Forms.DockStyle.Left;
            btnInsertKeyword.DropDownMenu = menu;
            helpProvider.SetHelpKeyword(btnInsertKeyword, "plot-name-format.htm");
            helpProvider.SetHelpNavigator(btnInsertKeyword, System.Windows.Forms.HelpNavigator.Topic);
            btnInsertKeyword.Image = Resources.Plus16;
            btnInsertKeyword.IsLightweight = true;
            btnInsertKeyword.Location = new System.Drawing.Point(400, 0);
            btnInsertKeyword.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            btnInsertKeyword.Name = "btnInsertKeyword";
            helpProvider.SetShowHelp(btnInsertKeyword, true);
            btnInsertKeyword.Size = new System.Drawing.Size(23, 23);
            btnInsertKeyword.TabIndex = 1;
            toolTip.SetToolTip(btnInsertKeyword, "Insert keyword placeholder");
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
            // CtlDrawingPlotNameFormat
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            Controls.Add(pnlFill);
            Controls.Add(pnlLeft);
            Name = "CtlDrawingPlotNameFormat";
            Size = new System.Drawing.Size(589, 23);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindDrawingPlotNameFormat)).EndInit();
            pnlLeft.ResumeLayout(false);
            pnlLeft.PerformLayout();
            pnlFill.ResumeLayout(false);
            pnlFill.PerformLayout();
            ResumeLayout(false);

        }

        #endregion Component designer generated code
    }
}
