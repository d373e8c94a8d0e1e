/*
 * Builds a 69 by 69 pixel picker of nine push-button style radio buttons laid out as a 3 by 3 grid
 * of 23-pixel cells, one for each Alignment9WayEnum value. Each button shows an alignment icon and
 * gets a tooltip from the matching enum friendly name. The top-left button starts checked. The
 * buttons are public fields, so the chosen alignment is read from their checked state directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
	public class CtlAlignment9WayEdit : UserControlBase
	{
		private System.Windows.Forms.ToolTip toolTip;

		public System.Windows.Forms.CtlRadioButtonLightweight ctlBottomRight;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlBottomCentre;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlBottomLeft;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlMiddleRight;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlMiddleCentre;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlMiddleLeft;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlTopRight;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlTopCentre;
		public System.Windows.Forms.CtlRadioButtonLightweight ctlTopLeft;
		
		private System.ComponentModel.IContainer components = null;

		public CtlAlignment9WayEdit()
			: base()
		{
			InitializeComponent();
			// The tooltips are set only after InitializeComponent, because that is where toolTip
			// is created. Called earlier, toolTip would still be null.
			toolTip.SetToolTip(ctlTopLeft, Alignment9WayEnum.TopLeft.GetFriendlyName());
			toolTip.SetToolTip(ctlTopCentre, Alignment9WayEnum.TopCentre.GetFriendlyName());
			toolTip.SetToolTip(ctlTopRight, Alignment9WayEnum.TopRight.GetFriendlyName());
			toolTip.SetToolTip(ctlMiddleLeft, Alignment9WayEnum.MiddleLeft.GetFriendlyName());
			toolTip.SetToolTip(ctlMiddleCentre, Alignment9WayEnum.MiddleCentre.GetFriendlyName());
			toolTip.SetToolTip(ctlMiddleRight, Alignment9WayEnum.MiddleRight.GetFriendlyName());
			toolTip.SetToolTip(ctlBottomLeft, Alignment9WayEnum.BottomLeft.GetFriendlyName());
			toolTip.SetToolTip(ctlBottomCentre, Alignment9WayEnum.BottomCentre.GetFriendlyName());
			toolTip.SetToolTip(ctlBottomRight, Alignment9WayEnum.BottomRight.GetFriendlyName());
		}

		#region Dispose

		/// <summary>
		/// The tooltip was created with the components container, so disposing components also
		/// disposes it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Each cell's x and y come from its column and row times 23. For example, ctlMiddleRight
		/// at (46, 23) is column 3, row 2. TabIndex runs 0 to 8 row by row from the top-left
		/// button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ctlBottomRight = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlBottomCentre = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlBottomLeft = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlMiddleRight = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlMiddleCentre = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlMiddleLeft = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlTopRight = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlTopCentre = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlTopLeft = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);			

			this.SuspendLayout();
			// 
			// ctlBottomRight
			// 
			this.ctlBottomRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlBottomRight.Image = global::Dravidor.Windows.Properties.Resources.AlignmentBottomRight16;
			this.ctlBottomRight.Location = new System.Drawing.Point(46, 46);
			this.ctlBottomRight.Name = "ctlBottomRight";
			this.ctlBottomRight.Size = new System.Drawing.Size(23, 23);
			this.ctlBottomRight.TabIndex = 8;
			this.ctlBottomRight.UseVisualStyleBackColor = true;
			// 
			// ctlBottomCentre
			// 
			this.ctlBottomCentre.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlBottomCentre.Image = global::Dravidor.Windows.Properties.Resources.AlignmentBottomCentre16;
			this.ctlBottomCentre.Location = new System.Drawing.Point(23, 46);
			this.ctlBottomCentre.Name = "ctlBottomCentre";
			this.ctlBottomCentre.Size = new System.Drawing.Size(23, 23);
			this.ctlBottomCentre.TabIndex = 7;
			this.ctlBottomCentre.UseVisualStyleBackColor = true;
			// 
			// ctlBottomLeft
			// 
			this.ctlBottomLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlBottomLeft.Image = global::Dravidor.Windows.Properties.Resources.AlignmentBottomLeft16;
			this.ctlBottomLeft.Location = new System.Drawing.Point(0, 46);
			this.ctlBottomLeft.Name = "ctlBottomLeft";
			this.ctlBottomLeft.Size = new System.Drawing.Size(23, 23);
			this.ctlBottomLeft.TabIndex = 6;
			this.ctlBottomLeft.UseVisualStyleBackColor = true;
			// 
			// ctlMiddleRight
			// 
			this.ctlMiddleRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.ctlMiddleRight.Image = global::Dravidor.Windows.Properties.Resources.AlignmentMiddleRight16;
			this.ctlMiddleRight.Location = new System.Drawing.Point(46, 23);
			this.ctlMiddleRight.Name = "ctlMiddleRight";
			this.ctlMiddleRight.Size = new System.Drawing.Size(23, 23);
			this.ctlMiddleRight.TabIndex = 5;
			this.ctlMiddleRight.UseVisualStyleBackColor = true;
			// 
			// ctlMiddleCentre
			// 
			this.ctlMiddleCentre.Appearance = System.Windows.Forms.Appearance.Button;
            this.ctlMiddleCentre.Image = global::Dravidor.Windows.Properties.Resources.AlignmentMiddleCentre16;
			this.ctlMiddleCentre.Location = new System.Drawing.Point(23, 23);
			this.ctlMiddleCentre.Name = "ctlMiddleCentre";
			this.ctlMiddleCentre.Size = new System.Drawing.Size(23, 23);
			this.ctlMiddleCentre.TabIndex = 4;
			this.ctlMiddleCentre.UseVisualStyleBackColor = true;
			// 
			// ctlMiddleLeft
			// 
			this.ctlMiddleLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.ctlMiddleLeft.Image = global::Dravidor.Windows.Properties.Resources.AlignmentMiddleLeft16;
			this.ctlMiddleLeft.Location = new System.Drawing.Point(0, 23);
			this.ctlMiddleLeft.Name = "ctlMiddleLeft";
			this.ctlMiddleLeft.Size = new System.Drawing.Size(23, 23);
			this.ctlMiddleLeft.TabIndex = 3;
			this.ctlMiddleLeft.UseVisualStyleBackColor = true;
			// 
			// ctlTopRight
			// 
			this.ctlTopRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlTopRight.Image = global::Dravidor.Windows.Properties.Resources.AlignmentTopRight16;
			this.ctlTopRight.Location = new System.Drawing.Point(46, 0);
			this.ctlTopRight.Name = "ctlTopRight";
			this.ctlTopRight.Size = new System.Drawing.Size(23, 23);
			this.ctlTopRight.TabIndex = 2;
			this.ctlTopRight.UseVisualStyleBackColor = true;
			// 
			// ctlTopCentre
			// 
			this.ctlTopCentre.Appearance = System.Windows.Forms.Appearance.Button;
            this.ctlTopCentre.Image = global::Dravidor.Windows.Properties.Resources.AlignmentTopCentre16;
			this.ctlTopCentre.Location = new System.Drawing.Point(23, 0);
			this.ctlTopCentre.Name = "ctlTopCentre";
			this.ctlTopCentre.Size = new System.Drawing.Size(23, 23);
			this.ctlTopCentre.TabIndex = 1;
			this.ctlTopCentre.UseVisualStyleBackColor = true;
			// 
			// ctlTopLeft
			// 
			this.ctlTopLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlTopLeft.Checked = true;
			this.ctlTopLeft.Image = global::Dravidor.Windows.Properties.Resources.AlignmentTopLeft16;
			this.ctlTopLeft.Location = new System.Drawing.Point(0, 0);
			this.ctlTopLeft.Name = "ctlTopLeft";
			this.ctlTopLeft.Size = new System.Drawing.Size(23, 23);
			this.ctlTopLeft.TabIndex = 0;
			this.ctlTopLeft.TabStop = true;
			this.ctlTopLeft.UseVisualStyleBackColor = true;
			// 
			// CtlAlignment9WayEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.ctlBottomRight);
			this.Controls.Add(this.ctlBottomCentre);
			this.Controls.Add(this.ctlBottomLeft);
			this.Controls.Add(this.ctlMiddleRight);
			this.Controls.Add(this.ctlMiddleCentre);
			this.Controls.Add(this.ctlMiddleLeft);
			this.Controls.Add(this.ctlTopRight);
			this.Controls.Add(this.ctlTopCentre);
			this.Controls.Add(this.ctlTopLeft);
			this.Name = "CtlAlignment9WayEdit";
			this.Size = new System.Drawing.Size(69, 69);
			
			this.ResumeLayout(false);
		}
		#endregion
	}
}
