/*
 * Shows a dialog that displays a drawing's number, titles and current border path read-only, and
 * lets the user pick a new border file. Each change of the new path runs an asynchronous lookup of
 * a border id by file name, then validation, then sets the OK state. The id is kept in one field
 * that the lookup, the validation and the OK state all share, so validation must run after the
 * lookup completes. When the chosen file has no registered border, the user can close this dialog
 * and start the border setup command instead.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex;
using RalnoVel.TelriRex.WindowsUI;
using RalnoVel.TelriRex.AutoCAD.Properties;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class FormBorderReplace : FormBaseDialog
	{
		/// <summary>
		/// Attaches the error provider only after InitializeComponent, because InitializeComponent
		/// sets the browser control's ErrorProvider to null.
		/// </summary>
		protected FormBorderReplace() : base()
		{
			InitializeComponent();
			ctlNewBorder.ErrorProvider = ewiProvider;
		}

		public FormBorderReplace(Business.Drawing drawing) : this()
		{
			m_drawing = drawing;

			txtNumber.Text = drawing.Number;
			txtTitle1.Text = drawing.Title1;
			txtTitle2.Text = drawing.Title2;
			txtTitle3.Text = drawing.Title3;
			txtTitle4.Text = drawing.Title4;
			txtOldBorder.Text = drawing.BorderPath;
			// The new path starts as the current border, so the unchanged selection is looked up
			// and validated when the form is shown.
			ctlNewBorder.linkValue.Text = drawing.BorderPath;

			ctlNewBorder.linkValue.TextChanged += OnNewBorderPathChanged;
		}

		public override string HelpKeyword => "replace-border";

		protected async override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Runs the first lookup once the form is visible, since setting the initial path in
			// the constructor happened before the handler was attached.
			await OnNewBorderPathChangedAsync();
			SetOKEnabled();
		}

		/// <summary>
		/// Read live from the browser text, so it reflects the latest edit even while a lookup for
		/// that edit is still pending.
		/// </summary>
		public string NewBorderPath { get { return ctlNewBorder.linkValue.Text; } }

		private async Task GetBorderIdAsync()
		{
			// Reset first so a failed or empty lookup leaves BorderExists false rather than
			// keeping the previous border's id.
			m_borderId = Guid.Empty;

			string path = ctlNewBorder.linkValue.Text;
			if (string.IsNullOrEmpty(path)) return;

			try
			{
				// Borders are looked up by file name without folder or extension, e.g.
				// "C:\b\A1.dwg" gives "A1".
				string name = System.IO.Path.GetFileNameWithoutExtension(path);
				m_borderId = await Business.Border.GetIdAsync(name);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private bool BorderExists
		{
			// True only when the last lookup returned a non-empty id; the file on disk is not
			// checked here.
			get { return m_borderId.IsNotEmpty(); }
		}

		private void ValidateBorderName()
		{
			//border path - 'required' and 'exists'
			if (NewBorderPath == string.Empty)
			{
				// For example, "New border:" becomes "New border", and RequiredAttribute formats
				// it as "The New border field is required.".
				string header = lblNewBorderPath.Text.TrimEnd(':');
				string message = s_required.FormatErrorMessage(header);
				ewiProvider.SetError(ctlNewBorder.linkValue, message);
			}
			else if (!BorderExists)
			{
				FormMessage fm = new FormMessage();
				fm.Caption = StringsCta.SetUpBorderCaption;
				fm.InstructionText = StringsCta.SetUpBorderNow;
				fm.MessageText = StringsCta.BorderNotSetUp;
				fm.IsYesVisible = true;
				fm.IsNoVisible = true;
				fm.SetAcceptButton(FormMessageStandardButton.Yes);
				fm.SetIconInformation();

				if (fm.ShowDialog() == DialogResult.Yes)
				{
					// The dialog closes before the border-setup command runs, and FilePathToEdit
					// is set first so the setup form can pick up the chosen file.
					this.Close();
					FormBorderList.FilePathToEdit = ctlNewBorder.linkValue.Text;
					Manager.ExecuteCommand("CTRK_SetUpBorders");
				}
				else
				{
					// Clearing the path raises TextChanged again, which reruns the lookup with an
					// empty path and leaves OK disabled.
					ctlNewBorder.linkValue.Text = string.Empty;
					string message = s_required.FormatErrorMessage(lblNewBorderPath.Text);
					ewiProvider.SetError(ctlNewBorder.linkValue, message);
				}
			}
			else ewiProvider.SetError(ctlNewBorder.linkValue, null);
		}

		private void OnNewBorderPathChanged(object sender, EventArgs e)
		{
			// The task is discarded, not awaited, so TextChanged returns at once; lookup and
			// validation finish later on the UI thread, and the event handler cannot be async
			// void-free otherwise.
			var task = OnNewBorderPathChangedAsync();
		}

		private async Task OnNewBorderPathChangedAsync()
		{
			await GetBorderIdAsync();
			ValidateBorderName();

			SetOKEnabled();
		}

		private void SetOKEnabled()
		{
			// OK is enabled only for a registered border, never for an empty path.
			OKEnabled = BorderExists;
		}

		protected override void Dispose(bool disposing)
		{
			// ewiProvider was created with components as its container, so disposing components
			// also releases the error provider.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblOldBorder = new System.Windows.Forms.LblLabel();
			this.lblNumber = new System.Windows.Forms.LblLabel();
			this.lblTitle2 = new System.Windows.Forms.LblLabel();
			this.lblTitle1 = new System.Windows.Forms.LblLabel();
			this.lblNewBorderPath = new System.Windows.Forms.LblLabel();
			this.lblTitle4 = new System.Windows.Forms.LblLabel();
			this.lblTitle3 = new System.Windows.Forms.LblLabel();
			this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			this.txtOldBorder = new System.Windows.Forms.TxtTextBox();
			this.txtNumber = new System.Windows.Forms.TxtTextBox();
			this.txtTitle2 = new System.Windows.Forms.TxtTextBox();
			this.txtTitle1 = new System.Windows.Forms.TxtTextBox();
			this.txtTitle4 = new System.Windows.Forms.TxtTextBox();
			this.txtTitle3 = new System.Windows.Forms.TxtTextBox();
			this.ctlNewBorder = new Dravidor.Windows.CtlFileFolderBrowser();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlNewBorder);
			this.pnlMain.Controls.Add(this.lblTitle4);
			this.pnlMain.Controls.Add(this.lblTitle3);
			this.pnlMain.Controls.Add(this.txtTitle4);
			this.pnlMain.Controls.Add(this.txtTitle3);
			this.pnlMain.Controls.Add(this.lblNewBorderPath);
			this.pnlMain.Controls.Add(this.lblNumber);
			this.pnlMain.Controls.Add(this.txtNumber);
			this.pnlMain.Controls.Add(this.lblTitle2);
			this.pnlMain.Controls.Add(this.lblTitle1);
			this.pnlMain.Controls.Add(this.txtTitle2);
			this.pnlMain.Controls.Add(this.txtTitle1);
			this.pnlMain.Controls.Add(this.txtOldBorder);
			this.pnlMain.Controls.Add(this.lblOldBorder);
			this.pnlMain.Size = new System.Drawing.Size(643, 251);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 251);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(643, 35);
			// 
			// lblOldBorder
			// 
			this.lblOldBorder.AutoSize = true;
			this.lblOldBorder.Location = new System.Drawing.Point(9, 160);
			this.lblOldBorder.Name = "lblOldBorder";
			this.lblOldBorder.Size = new System.Drawing.Size(67, 15);
			this.lblOldBorder.TabIndex = 10;
			this.lblOldBorder.Text = "Old border:";
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(9, 15);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(54, 15);
			this.lblNumber.TabIndex = 0;
			this.lblNumber.Text = "Number:";
			// 
			// lblTitle2
			// 
			this.lblTitle2.AutoSize = true;
			this.lblTitle2.Location = new System.Drawing.Point(9, 73);
			this.lblTitle2.Name = "lblTitle2";
			this.lblTitle2.Size = new System.Drawing.Size(42, 15);
			this.lblTitle2.TabIndex = 4;
			this.lblTitle2.Text = "Title 2:";
			// 
			// lblTitle1
			// 
			this.lblTitle1.AutoSize = true;
			this.lblTitle1.Location = new System.Drawing.Point(9, 44);
			this.lblTitle1.Name = "lblTitle1";
			this.lblTitle1.Size = new System.Drawing.Size(42, 15);
			this.lblTitle1.TabIndex = 2;
			this.lblTitle1.Text = "Title 1:";
			// 
			// lblNewBorderPath
			// 
			this.lblNewBorderPath.AutoSize = true;
			this.lblNewBorderPath.Location = new System.Drawing.Point(9, 204);
			this.lblNewBorderPath.Name = "lblNewBorderPath";
			this.lblNewBorderPath.Size = new System.Drawing.Size(72, 15);
			this.lblNewBorderPath.TabIndex = 12;
			this.lblNewBorderPath.Text = "New border:";
			// 
			// lblTitle4
			// 
			this.lblTitle4.AutoSize = true;
			this.lblTitle4.Location = new System.Drawing.Point(9, 131);
			this.lblTitle4.Name = "lblTitle4";
			this.lblTitle4.Size = new System.Drawing.Size(42, 15);
			this.lblTitle4.TabIndex = 8;
			this.lblTitle4.Text = "Title 4:";
			// 
			// lblTitle3
			// 
			this.lblTitle3.AutoSize = true;
			this.lblTitle3.Location = new System.Drawing.Point(9, 102);
			this.lblTitle3.Name = "lblTitle3";
			this.lblTitle3.Size = new System.Drawing.Size(42, 15);
			this.lblTitle3.TabIndex = 6;
			this.lblTitle3.Text = "Title 3:";
			// 
			// ewiProvider
			// 
			this.ewiProvider.ContainerControl = this;
			// 
			// txtOldBorder
			// 
			this.txtOldBorder.Editable = false;
			this.txtOldBorder.Location = new System.Drawing.Point(150, 157);
			this.txtOldBorder.MaxLength = 255;
			this.txtOldBorder.Multiline = true;
			this.txtOldBorder.Name = "txtOldBorder";
			this.txtOldBorder.ReadOnly = true;
			this.txtOldBorder.Size = new System.Drawing.Size(400, 38);
			this.txtOldBorder.TabIndex = 11;
			// 
			// txtNumber
			// 
			this.txtNumber.Editable = false;
			this.txtNumber.Location = new System.Drawing.Point(150, 12);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.ReadOnly = true;
			this.txtNumber.Size = new System.Drawing.Size(400, 23);
			this.txtNumber.TabIndex = 1;
			// 
			// txtTitle2
			// 
			this.txtTitle2.Editable = false;
			this.txtTitle2.Location = new System.Drawing.Point(150, 70);
			this.txtTitle2.Name = "txtTitle2";
			this.txtTitle2.ReadOnly = true;
			this.txtTitle2.Size = new System.Drawing.Size(400, 23);
			this.txtTitle2.TabIndex = 5;
			// 
			// txtTitle1
			// 
			this.txtTitle1.Editable = false;
			this.txtTitle1.Location = new System.Drawing.Point(150, 41);
			this.txtTitle1.Name = "txtTitle1";
			this.txtTitle1.ReadOnly = true;
			this.txtTitle1.Size = new System.Drawing.Size(400, 23);
			this.txtTitle1.TabIndex = 3;
			// 
			// txtTitle4
			// 
			this.txtTitle4.Editable = false;
			this.txtTitle4.Location = new System.Drawing.Point(150, 128);
			this.txtTitle4.Name = "txtTitle4";
			this.txtTitle4.ReadOnly = true;
			this.txtTitle4.Size = new System.Drawing.Size(400, 23);
			this.txtTitle4.TabIndex = 9;
			// 
			// txtTitle3
			// 
			this.txtTitle3.Editable = false;
			this.txtTitle3.Location = new System.Drawing.Point(150, 99);
			this.txtTitle3.Name = "txtTitle3";
			this.txtTitle3.ReadOnly = true;
			this.txtTitle3.Size = new System.Drawing.Size(400, 23);
			this.txtTitle3.TabIndex = 7;
			// 
			// ctlNewBorder
			// 
			this.ctlNewBorder.ErrorProvider = null;
			this.ctlNewBorder.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlNewBorder.Location = new System.Drawing.Point(150, 201);
			this.ctlNewBorder.Name = "ctlNewBorder";
			this.ctlNewBorder.Size = new System.Drawing.Size(423, 38);
			this.ctlNewBorder.TabIndex = 13;
			// 
			// FormBorderReplace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(643, 286);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimumSize = new System.Drawing.Size(659, 325);
			this.Name = "FormBorderReplace";
			this.Text = "Replace Border";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#region Controls

		/// <summary>
		/// A single shared instance, used only to format the standard required-field message.
		/// </summary>
		private static RequiredAttribute s_required = new RequiredAttribute();

		private Business.Drawing m_drawing;
		/// <summary>
		/// Guid.Empty means no registered border was found for the current path.
		/// </summary>
		private Guid m_borderId;

		private Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiProvider;

		private TxtTextBox txtOldBorder;
		private TxtTextBox txtNumber;
		private TxtTextBox txtTitle2;
		private TxtTextBox txtTitle1;
		private TxtTextBox txtTitle4;
		private TxtTextBox txtTitle3;
		private CtlFileFolderBrowser ctlNewBorder;
		private LblLabel lblTitle4;
		private LblLabel lblTitle3;
		private LblLabel lblNewBorderPath;
		private LblLabel lblNumber;
		private LblLabel lblTitle2;
		private LblLabel lblTitle1;
		private LblLabel lblOldBorder;
		private System.ComponentModel.IContainer components = null;

		#endregion

	}
}
