/*
 * Dockable form that hosts a CtlRecentEmailBoxes and starts its load of recent email boxes when
 * asked. By default it docks auto-hidden on the right.
 */
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormRecentEmailBoxes : FormDockBase
	{
        private CtlRecentEmailBoxes ctlRecentEmailBoxes;

		public FormRecentEmailBoxes()
		{
			// This call is required by the Windows Form Designer.
			components = null;
			InitializeComponent();
			// The icon is set explicitly here, after the designer code has created the hosted
			// control.
			SetIcon();
        }

        private System.ComponentModel.IContainer components;

        protected override void SetIcon()
        {
            base.SetIcon(Resources.EmailBoxRecent16);
        }

        /// <summary>
        /// A fixed keyword, unlike the email box list form, which asks its control.
        /// </summary>
        public override string HelpKeyword
		{
            get
            {
                return "email";
            }
		}

		/// <summary>
		/// Returns as soon as the load has started, without waiting for it to finish. It does
		/// nothing when DesignMode is true.
		/// </summary>
		public void TryLoad()
		{
			if ( DesignMode )
				return;

            // The task is held only in a local, so the caller never awaits the load.
            Task t = ctlRecentEmailBoxes.TryLoadRecentEmailBoxesAsync();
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
            this.ctlRecentEmailBoxes = new RalnoVel.TelriRex.WindowsUI.CtlRecentEmailBoxes();
            this.SuspendLayout();
            // 
            // ctlRecentEmailBoxes
            // 
            this.ctlRecentEmailBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlRecentEmailBoxes.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlRecentEmailBoxes.Location = new System.Drawing.Point(0, 0);
            this.ctlRecentEmailBoxes.Name = "ctlRecentEmailBoxes";
            this.ctlRecentEmailBoxes.Size = new System.Drawing.Size(292, 266);
            this.ctlRecentEmailBoxes.TabIndex = 0;
            // 
            // FormRecentEmailBoxes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.ctlRecentEmailBoxes);
            this.DockHandler.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRightAutoHide;
            this.Name = "FormRecentEmailBoxes";
            this.Text = "Recent email boxes";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
