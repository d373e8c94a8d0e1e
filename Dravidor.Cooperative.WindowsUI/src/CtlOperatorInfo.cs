/*
 * Shows the logged-in operator's name as a heading, with initials and user name below, through
 * three text properties that write straight into the labels.
 */
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Who is logged in: name, initials and user name, as the operator menu of the main form shows
	/// them (it fills them in each time the menu opens).
	/// </summary>
	public class CtlOperatorInfo : UserControlBase
	{
		private LblHeadingMed lblFirstNameSurname;
		private LblLabel lblInitialsCaption;
		private LblLabel lblInitials;
		private LblLabel lblUserNameCaption;
		private LblLabel lblUserName;

		public CtlOperatorInfo()
		{
			InitializeComponent();
		}

		public string FirstNameSurname
		{
			get { return lblFirstNameSurname.Text; }
			// Null becomes an empty text; AutoEllipsis cuts a long name short with an ellipsis.
			set { lblFirstNameSurname.Text = value ?? string.Empty; }
		}

		public string Initials
		{
			get { return lblInitials.Text; }
			set { lblInitials.Text = value ?? string.Empty; }
		}

		public string UserName
		{
			get { return lblUserName.Text; }
			set { lblUserName.Text = value ?? string.Empty; }
		}

		private void InitializeComponent()
		{
			this.lblFirstNameSurname = new System.Windows.Forms.LblHeadingMed();
			this.lblInitialsCaption = new System.Windows.Forms.LblLabel();
			this.lblInitials = new System.Windows.Forms.LblLabel();
			this.lblUserNameCaption = new System.Windows.Forms.LblLabel();
			this.lblUserName = new System.Windows.Forms.LblLabel();
			this.SuspendLayout();
			// 
			// lblFirstNameSurname
			// 
			this.lblFirstNameSurname.AutoEllipsis = true;
			this.lblFirstNameSurname.Location = new System.Drawing.Point(0, 0);
			this.lblFirstNameSurname.Name = "lblFirstNameSurname";
			this.lblFirstNameSurname.Size = new System.Drawing.Size(240, 27);
			this.lblFirstNameSurname.TabIndex = 0;
			// 
			// lblInitialsCaption
			// 
			this.lblInitialsCaption.AutoSize = true;
			this.lblInitialsCaption.Location = new System.Drawing.Point(0, 33);
			this.lblInitialsCaption.Name = "lblInitialsCaption";
			this.lblInitialsCaption.TabIndex = 1;
			this.lblInitialsCaption.Text = "Initials:";
			// 
			// lblInitials
			// 
			this.lblInitials.AutoEllipsis = true;
			this.lblInitials.Location = new System.Drawing.Point(90, 33);
			this.lblInitials.Name = "lblInitials";
			this.lblInitials.Size = new System.Drawing.Size(150, 15);
			this.lblInitials.TabIndex = 2;
			// 
			// lblUserNameCaption
			// 
			this.lblUserNameCaption.AutoSize = true;
			this.lblUserNameCaption.Location = new System.Drawing.Point(0, 54);
			this.lblUserNameCaption.Name = "lblUserNameCaption";
			this.lblUserNameCaption.TabIndex = 3;
			this.lblUserNameCaption.Text = "User name:";
			// 
			// lblUserName
			// 
			this.lblUserName.AutoEllipsis = true;
			this.lblUserName.Location = new System.Drawing.Point(90, 54);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(150, 15);
			this.lblUserName.TabIndex = 4;
			// 
			// CtlOperatorInfo
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.lblUserNameCaption);
			this.Controls.Add(this.lblInitials);
			this.Controls.Add(this.lblInitialsCaption);
			this.Controls.Add(this.lblFirstNameSurname);
			this.Name = "CtlOperatorInfo";
			this.Size = new System.Drawing.Size(240, 72);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
