using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormOperatorList : FormDockBase
    {
        private System.Windows.Forms.BindingSource bindList; 
        private System.Windows.Forms.ToolTip toolTip;
        private CtlOperatorList ctlOperatorList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public FormOperatorList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        protected override async void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.BeforeLoading(true);
            await ctlOperatorList.BindUIAsync();
            this.AfterLoading(true);
            ctlOperatorList.OnShown();
        } 
        protected override void SetIcon()
        {
            SetIcon(Resources.Contact16);
        } 
        public override string HelpKeyword
        {
            get
            {
                return ctlOperatorList.HelpKeyword;
            }
        }
        public async Task ReloadListAsync()
        {
            this.BeforeLoading(true);
            await this.ctlOperatorList.BindUIAsync();
            this.AfterLoading(true);
        }
        public async Task TryLoadAsync()
        {
            await this.ctlOperatorList.BindUIAsync();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctlOperatorList = new RalnoVel.TelriRex.WindowsUI.CtlOperatorList();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.CompanyInfo);
            // 
            // ctlOperatorList
            // 
            this.ctlOperatorList.CompanyWebsite = null;
            this.ctlOperatorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlOperatorList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlOperatorList.Location = new System.Drawing.Point(6, 6);
            this.ctlOperatorList.Name = "ctlOperatorList";
            this.ctlOperatorList.Size = new System.Drawing.Size(612, 429);
            this.ctlOperatorList.TabIndex = 0;
            // 
            // FormOperatorList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlOperatorList);
            this.Name = "FormOperatorList";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Operators";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
