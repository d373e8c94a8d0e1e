/*
 * Hosts a CtlEmailBoxList that fills a dockable form, and drives its data binding. On first show
 * and on each reload, the bind is bracketed by BeforeLoading and AfterLoading. Only the first show
 * then calls the control's OnShown.
 */
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormEmailBoxList : FormDockBase
    {
        private CtlEmailBoxList ctlEmailBoxList;
        private System.ComponentModel.IContainer components = null;

        public FormEmailBoxList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binding waits until the form has appeared. The control's OnShown runs only after the
        /// bind has completed and AfterLoading has run.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.BeforeLoading();

            await this.ctlEmailBoxList.BindUIAsync();

            this.AfterLoading();
            this.ctlEmailBoxList.OnShown();
        }

        protected override void SetIcon()
        {
            base.SetIcon(Resources.EmailBox16);
        }

		/// <summary>
		/// The keyword comes from the hosted control, so it can vary with that control's state.
		/// </summary>
		public override string HelpKeyword
		{
            get
            {
                return ctlEmailBoxList.HelpKeyword;
            }
		}

        /// <summary>
        /// Passes false, unlike OnShown's call without arguments, and skips the control's OnShown,
        /// so a reload does not repeat first-show handling.
        /// </summary>
        public async Task ReloadListAsync()
        {
            this.BeforeLoading();

            await this.ctlEmailBoxList.BindUIAsync(false);

            this.AfterLoading();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)				
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ctlEmailBoxList = new RalnoVel.TelriRex.WindowsUI.CtlEmailBoxList();
            this.SuspendLayout();
            // 
            // ctlEmailBoxList
            // 
            this.ctlEmailBoxList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlEmailBoxList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlEmailBoxList.Location = new System.Drawing.Point(6, 6);
            this.ctlEmailBoxList.Name = "ctlEmailBoxList";
            this.ctlEmailBoxList.Size = new System.Drawing.Size(612, 429);
            this.ctlEmailBoxList.TabIndex = 0;
            // 
            // FormEmailBoxList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlEmailBoxList);
            this.Name = "FormEmailBoxList";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Email boxes";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
