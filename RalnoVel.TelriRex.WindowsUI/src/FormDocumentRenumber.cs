/*
 * Shows a DocumentRenumberer in an edit dialog. The owner, collection, category, old and new
 * number, folder and save-as-PDF controls are bound to its properties through bindObject. The
 * public constructor stores the object, fills the owner-type label, then opens an edit level and
 * attaches the data source. RebindUIAsync commits that level and, when rebinding, opens a new one
 * so editing can continue.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.DocumentManagement;
using Csla;
using Dravidor.Business;
using Dravidor.Office;
using Dravidor.Windows.Csla;
using Dravidor.CslaExtensions;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormDocumentRenumber : FormBaseEdit
	{
		private LblLabel txtCollection;
		private LblLabel txtOwner;
		private LblLabel txtOwnerType;
		private LblLabel lblCollection;
		private LblLabel lblOwner;
		private LblLabel lblOwnerType;
		private CtlVirtualFolderEdit ctlCategory;
		private LblLabel lblCategory;
		private CtlFileFolderBrowser ctlFolder;
		private LblLabel lblFolder;
		private BtnButton btnFollowLastNumber;
		private BtnButton btnSelectDocumentToFollow;
		private TxtTextBox txtNewNumber;
		private LblLabel lblNewNumber;
		private LblLabel lblSaveAsPdf;
		private ChkToggle chkSaveAsPdf;
		private TxtTextBox txtOldNumber;
		private LblLabel lblOldNumber;
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Bindings are set up here against bindObject with no data source yet; the public
		/// constructor supplies the object later.
		/// </summary>
		protected FormDocumentRenumber()
		{
			InitializeComponent();
			this.ApplyVisible = false;
			SetUpBindings();
		}

		public FormDocumentRenumber(DocumentRenumberer instance)
			: this()
		{
			// BusinessObject must be set before BindUI, because BindUI reads it back through the
			// DocumentRenumberer property.
			this.BusinessObject = instance;
			// Owner type is set once by hand rather than bound, so it will not follow later
			// changes to the object.
			txtOwnerType.Text = instance.OwnerType.GetFriendlyName();
			BindUI();
		}

		private void SetUpBindings()
		{
			txtOwner.Bind(bindObject, DocumentRenumberer.OwnerProperty);
			txtCollection.Bind(bindObject, DocumentRenumberer.DocumentCollectionNameProperty);
			ctlCategory.Bind(bindObject, DocumentRenumberer.CategoryProperty);
			txtOldNumber.Bind(bindObject, DocumentRenumberer.OldNumberProperty);
			txtNewNumber.Bind(bindObject, DocumentRenumberer.NewNumberProperty);
			ctlFolder.Bind(bindObject, DocumentRenumberer.FolderProperty);
			chkSaveAsPdf.Bind(bindObject, DocumentRenumberer.SaveAsPdfProperty);
		}

		protected override void SetIcon()
		{
			SetIcon(Properties.Resources.Document16);
		}

		public DocumentRenumberer DocumentRenumberer
		{
			get
			{
				// The as cast yields null for any other business object type, which BindUI and
				// RebindUIAsync would then dereference.
				return this.BusinessObject as DocumentRenumberer;
			}
		}

		/// <summary>
		/// Every BindUI opens one edit level with BeginEdit, so each call must be matched by one
		/// ApplyEdit before it runs again.
		/// </summary>
		private void BindUI()
		{
			DocumentRenumberer instance = this.DocumentRenumberer;
			instance.BeginEdit();
			bindObject.DataSource = instance;
		}

		/// <summary>
		/// Commits the edit begun in BindUI. If ApplyEdit throws, success stays false and the
		/// edit level stays open, so the finally block only resets the bindings and the form
		/// keeps editing it.
		/// </summary>
		protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			bool success = false;
			// List-changed events are held off while the edit level changes, so bound controls do
			// not refresh against a half-applied object. They are switched back on before
			// ResetBindings, or that reset would be lost.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				DocumentRenumberer.ApplyEdit();
				success = true;
			}
			finally
			{
				// Cases: success with rebind opens a new edit level and resets bindings; success
				// without rebind does neither; a failed apply skips BindUI but still resets, so
				// controls show the object's current values.
				if (rebind && success) BindUI();
				bindObject.RaiseListChangedEvents = true;
				if (rebind || !success) bindObject.ResetBindings(false);
			}
			return Task.FromResult(success);
		}

		protected override void Dispose(bool disposing)
		{
			// components is created only in InitializeComponent, so the null check covers disposal
			// of an instance that never reached it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout only: the old number is read-only, and the new number takes up to 100 characters
		/// with new lines suppressed.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.txtCollection = new System.Windows.Forms.LblLabel();
			this.txtOwner = new System.Windows.Forms.LblLabel();
			this.txtOwnerType = new System.Windows.Forms.LblLabel();
			this.lblCollection = new System.Windows.Forms.LblLabel();
			this.lblOwner = new System.Windows.Forms.LblLabel();
			this.lblOwnerType = new System.Windows.Forms.LblLabel();
			this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
			this.lblCategory = new System.Windows.Forms.LblLabel();
			this.ctlFolder = new Dravidor.Windows.CtlFileFolderBrowser();
			this.lblFolder = new System.Windows.Forms.LblLabel();
			this.btnFollowLastNumber = new System.Windows.Forms.BtnButton();
			this.btnSelectDocumentToFollow = new System.Windows.Forms.BtnButton();
			this.txtNewNumber = new System.Windows.Forms.TxtTextBox();
			this.lblNewNumber = new System.Windows.Forms.LblLabel();
			this.lblSaveAsPdf = new System.Windows.Forms.LblLabel();
			this.chkSaveAsPdf = new System.Windows.Forms.ChkToggle();
			this.txtOldNumber = new System.Windows.Forms.TxtTextBox();
			this.lblOldNumber = new System.Windows.Forms.LblLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.txtOldNumber);
			this.pnlMain.Controls.Add(this.lblOldNumber);
			this.pnlMain.Controls.Add(this.lblSaveAsPdf);
			this.pnlMain.Controls.Add(this.chkSaveAsPdf);
			this.pnlMain.Controls.Add(this.btnFollowLastNumber);
			this.pnlMain.Controls.Add(this.btnSelectDocumentToFollow);
			this.pnlMain.Controls.Add(this.txtNewNumber);
			this.pnlMain.Controls.Add(this.lblNewNumber);
			this.pnlMain.Controls.Add(this.ctlFolder);
			this.pnlMain.Controls.Add(this.lblFolder);
			this.pnlMain.Controls.Add(this.ctlCategory);
			this.pnlMain.Controls.Add(this.lblCategory);
			this.pnlMain.Controls.Add(this.txtCollection);
			this.pnlMain.Controls.Add(this.txtOwner);
			this.pnlMain.Controls.Add(this.txtOwnerType);
			this.pnlMain.Controls.Add(this.lblCollection);
			this.pnlMain.Controls.Add(this.lblOwner);
			this.pnlMain.Controls.Add(this.lblOwnerType);
			this.pnlMain.Size = new System.Drawing.Size(704, 331);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 331);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(704, 35);
			// 
			// txtCollection
			// 
			this.txtCollection.AutoSize = true;
			this.txtCollection.Location = new System.Drawing.Point(147, 57);
			this.txtCollection.Margin = new System.Windows.Forms.Padding(3);
			this.txtCollection.Name = "txtCollection";
			this.txtCollection.Size = new System.Drawing.Size(69, 15);
			this.txtCollection.TabIndex = 5;
			this.txtCollection.Text = "(Collection)";
			// 
			// txtOwner
			// 
			this.txtOwner.AutoSize = true;
			this.txtOwner.Location = new System.Drawing.Point(147, 36);
			this.txtOwner.Margin = new System.Windows.Forms.Padding(3);
			this.txtOwner.Name = "txtOwner";
			this.txtOwner.Size = new System.Drawing.Size(50, 15);
			this.txtOwner.TabIndex = 3;
			this.txtOwner.Text = "(Owner)";
			// 
			// txtOwnerType
			// 
			this.txtOwnerType.AutoSize = true;
			this.txtOwnerType.Location = new System.Drawing.Point(147, 15);
			this.txtOwnerType.Margin = new System.Windows.Forms.Padding(3);
			this.txtOwnerType.Name = "txtOwnerType";
			this.txtOwnerType.Size = new System.Drawing.Size(76, 15);
			this.txtOwnerType.TabIndex = 1;
			this.txtOwnerType.Text = "(Owner type)";
			// 
			// lblCollection
			// 
			this.lblCollection.AutoSize = true;
			this.lblCollection.Location = new System.Drawing.Point(9, 57);
			this.lblCollection.Margin = new System.Windows.Forms.Padding(3);
			this.lblCollection.Name = "lblCollection";
			this.lblCollection.Size = new System.Drawing.Size(64, 15);
			this.lblCollection.TabIndex = 4;
			this.lblCollection.Text = "Collection:";
			// 
			// lblOwner
			// 
			this.lblOwner.AutoSize = true;
			this.lblOwner.Location = new System.Drawing.Point(9, 36);
			this.lblOwner.Margin = new System.Windows.Forms.Padding(3);
			this.lblOwner.Name = "lblOwner";
			this.lblOwner.Size = new System.Drawing.Size(45, 15);
			this.lblOwner.TabIndex = 2;
			this.lblOwner.Text = "Owner:";
			// 
			// lblOwnerType
			// 
			this.lblOwnerType.AutoSize = true;
			this.lblOwnerType.Location = new System.Drawing.Point(9, 15);
			this.lblOwnerType.Margin = new System.Windows.Forms.Padding(3);
			this.lblOwnerType.Name = "lblOwnerType";
			this.lblOwnerType.Size = new System.Drawing.Size(71, 15);
			this.lblOwnerType.TabIndex = 0;
			this.lblOwnerType.Text = "Owner type:";
			// 
			// ctlCategory
			// 
			this.ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlCategory.Location = new System.Drawing.Point(150, 81);
			this.ctlCategory.Name = "ctlCategory";
			this.ctlCategory.Size = new System.Drawing.Size(439, 77);
			this.ctlCategory.TabIndex = 7;
			this.ctlCategory.Value = "";
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(9, 84);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(58, 15);
			this.lblCategory.TabIndex = 6;
			this.lblCategory.Text = "Category:";
			// 
			// ctlFolder
			// 
			this.ctlFolder.ErrorProvider = this.ewiProvider;
			this.ctlFolder.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlFolder.Location = new System.Drawing.Point(150, 252);
			this.ctlFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlFolder.Name = "ctlFolder";
			this.ctlFolder.Size = new System.Drawing.Size(520, 38);
			this.ctlFolder.TabIndex = 15;
			this.ctlFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new System.Drawing.Point(9, 255);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(43, 15);
			this.lblFolder.TabIndex = 14;
			this.lblFolder.Text = "Folder:";
			// 
			// btnFollowLastNumber
			// 
			this.btnFollowLastNumber.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
			this.btnFollowLastNumber.IsLightweight = true;
			this.btnFollowLastNumber.Location = new System.Drawing.Point(573, 207);
			this.btnFollowLastNumber.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnFollowLastNumber.Name = "btnFollowLastNumber";
			this.btnFollowLastNumber.Size = new System.Drawing.Size(23, 23);
			this.btnFollowLastNumber.TabIndex = 13;
			this.toolTip.SetToolTip(this.btnFollowLastNumber, "Follow last document number");
			// 
			// btnSelectDocumentToFollow
			// 
			this.btnSelectDocumentToFollow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Number16;
			this.btnSelectDocumentToFollow.IsLightweight = true;
			this.btnSelectDocumentToFollow.Location = new System.Drawing.Point(550, 208);
			this.btnSelectDocumentToFollow.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnSelectDocumentToFollow.Name = "btnSelectDocumentToFollow";
			this.btnSelectDocumentToFollow.Size = new System.Drawing.Size(23, 23);
			this.btnSelectDocumentToFollow.TabIndex = 12;
			this.toolTip.SetToolTip(this.btnSelectDocumentToFollow, "Select an existing document number to follow");
			// 
			// txtNewNumber
			// 
			this.txtNewNumber.Editable = true;
			this.txtNewNumber.Location = new System.Drawing.Point(150, 208);
			this.txtNewNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtNewNumber.MaxLength = 100;
			this.txtNewNumber.Multiline = true;
			this.txtNewNumber.Name = "txtNewNumber";
			this.txtNewNumber.Size = new System.Drawing.Size(400, 38);
			this.txtNewNumber.SuppressNewLine = true;
			this.txtNewNumber.TabIndex = 11;
			// 
			// lblNewNumber
			// 
			this.lblNewNumber.AutoSize = true;
			this.lblNewNumber.Location = new System.Drawing.Point(9, 211);
			this.lblNewNumber.Name = "lblNewNumber";
			this.lblNewNumber.Size = new System.Drawing.Size(79, 15);
			this.lblNewNumber.TabIndex = 10;
			this.lblNewNumber.Text = "New number:";
			// 
			// lblSaveAsPdf
			// 
			this.lblSaveAsPdf.AutoSize = true;
			this.lblSaveAsPdf.Location = new System.Drawing.Point(9, 298);
			this.lblSaveAsPdf.Name = "lblSaveAsPdf";
			this.lblSaveAsPdf.Size = new System.Drawing.Size(72, 15);
			this.lblSaveAsPdf.TabIndex = 18;
			this.lblSaveAsPdf.Text = "Save as PDF:";
			// 
			// chkSaveAsPdf
			// 
			this.chkSaveAsPdf.BackColor = System.Drawing.SystemColors.Control;
			this.chkSaveAsPdf.Location = new System.Drawing.Point(150, 296);
			this.chkSaveAsPdf.Name = "chkSaveAsPdf";
			this.chkSaveAsPdf.Size = new System.Drawing.Size(75, 23);
			this.chkSaveAsPdf.TabIndex = 19;
			this.chkSaveAsPdf.Text = "No";
			this.chkSaveAsPdf.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
			this.chkSaveAsPdf.UseVisualStyleBackColor = false;
			// 
			// txtOldNumber
			// 
			this.txtOldNumber.Editable = false;
			this.txtOldNumber.Location = new System.Drawing.Point(150, 164);
			this.txtOldNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtOldNumber.MaxLength = 100;
			this.txtOldNumber.Multiline = true;
			this.txtOldNumber.Name = "txtOldNumber";
			this.txtOldNumber.ReadOnly = true;
			this.txtOldNumber.Size = new System.Drawing.Size(400, 38);
			this.txtOldNumber.SuppressNewLine = true;
			this.txtOldNumber.TabIndex = 9;
			// 
			// lblOldNumber
			// 
			this.lblOldNumber.AutoSize = true;
			this.lblOldNumber.Location = new System.Drawing.Point(9, 167);
			this.lblOldNumber.Name = "lblOldNumber";
			this.lblOldNumber.Size = new System.Drawing.Size(74, 15);
			this.lblOldNumber.TabIndex = 8;
			this.lblOldNumber.Text = "Old number:";
			// 
			// FormDocumentRenumber
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 366);
			this.Name = "FormDocumentRenumber";
			this.Text = "Renumber Document";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
