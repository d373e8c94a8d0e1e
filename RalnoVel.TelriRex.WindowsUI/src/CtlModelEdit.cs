/*
 * A WinForms user control that edits the current Model of a BindingSource (id, category, folder
 * type, file name and path, tags, notes) with a file preview beside it in a split container.
 * SetBindingSource binds each field to a Model property and subscribes to CurrentChanged. That
 * handler enables the edit panel only while a Model is current, refreshes the preview and rebinds
 * the tags editor. The browse, rescan and link handlers act on the current Model and return early
 * when there is none.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Windows;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Keyoti.RapidSpell;
#endregion using

namespace RalnoVel.TelriRex.WindowsUI
{
	public class CtlModelEdit : UserControlBase, IHasPreviewHandler
	{
		#region private fields

		private BindingSource bindObject;
		public System.Windows.Forms.BtnLightweight btnCopyCategory;
		public CtlVirtualFolderEdit ctlCategory;
		private System.Windows.Forms.LblLabel lblCategory;
		private System.Windows.Forms.LblLabel lblId;
		private System.Windows.Forms.TxtTextBox txtId;
		public System.Windows.Forms.LnkLabel lnkFilePath;
		private System.Windows.Forms.TxtTextBox txtFileName;
		private System.Windows.Forms.BtnLightweight btnBrowseFolder;
		private System.Windows.Forms.BtnLightweight btnTryScanForRelativePath;
		private System.Windows.Forms.LblLabel lblFileName;
		private System.Windows.Forms.CboComboBox cboFolderType;
		private System.Windows.Forms.LblLabel lblFilePath;
		private Dravidor.Windows.CtlTextBoxMultilineEdit ctlNotesEdit;
		public System.Windows.Forms.TxtTextBox txtNotes;
		public System.Windows.Forms.BtnLightweight btnCopyTags;
		private System.Windows.Forms.LblLabel lblTags;
		public CtlTagsEdit ctlTagsEdit;
		public System.Windows.Forms.BtnLightweight btnCopyNotes;
		private System.Windows.Forms.LblLabel lblNotes;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;
		private System.Windows.Forms.SpltContainer splt;
		private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
		private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler;
		private System.ComponentModel.IContainer components = null;
		#endregion private fields

		#region constructor

		public CtlModelEdit()
		{
			#region custom properties
			// InitializeComponent must run first, because the lines below use the fields it
			// creates.
			InitializeComponent();
			// add text components
			rapidSpellAsYouType.AddTextComponents(this.txtNotes);

			//move btnCopyCategory from UserControl to CtlVirtualFolderEdit button panel
			this.Controls.Remove(this.btnCopyCategory);
			// Adding the button to pnlButtons reparents it, taking it out of splt.Panel1, where
			// InitializeComponent put it.
			this.ctlCategory.pnlButtons.Controls.Add(this.btnCopyCategory);
			this.btnCopyCategory.BringToFront();
			// BringToFront changes the z-order, and the z-order decides where this Top-docked
			// button lands among the panel's other docked controls.
			this.btnCopyCategory.Dock = DockStyle.Top;
			#endregion custom properties
		}
		#endregion constructor

		#region public methods
		public void SetBindingSource(BindingSource bindingSource, ErrorProvider errorProvider, bool showCopyButtons)
		{
			// Model reads Current from this field, so the property stays null until this method
			// has run.
			this.bindObject = bindingSource;

			//primitives
			this.txtId.Bind(bindingSource, ModelBase<Model>.IdProperty);

			//objects
			this.ctlCategory.Bind(bindingSource, CategoryBusinessBase<Model>.CategoryProperty);

			//customs
			this.cboFolderType.Bind(bindingSource, ModelBase<Model>.FolderTypeProperty);
			this.txtFileName.Bind(bindingSource, ModelBase<Model>.FileNameProperty);
			this.lnkFilePath.Bind(bindObject, ModelBase<Model>.FilePathProperty);
			this.txtNotes.Bind(bindObject, ModelBase<Model>.NotesProperty);

			// tooltips and padding
			if (showCopyButtons == true)
			{
				this.toolTip.SetToolTip(this.btnCopyCategory, CtUIHelper.FormatCopyToSelectedItems(CategoryBusinessBase<Model>.CategoryProperty));
				this.toolTip.SetToolTip(this.btnCopyTags, CtUIHelper.FormatCopyToSelectedItems(ModelBase<Model>.TagsProperty));
				this.toolTip.SetToolTip(this.btnCopyNotes, CtUIHelper.FormatCopyToSelectedItems(ModelBase<Model>.NotesProperty));

				// The copy buttons are 23 wide in the designer. Padding the notes error icon by
				// that width places the icon beyond the notes copy button at x 550.
				var iconPadding = this.btnCopyCategory.Width;
				errorProvider.SetIconPadding(this.txtNotes, iconPadding);

			}

			this.btnCopyCategory.Visible = showCopyButtons;
			this.btnCopyTags.Visible = showCopyButtons;
			this.btnCopyNotes.Visible = showCopyButtons;


			#region custom code
			// CURRENT CHANGED
			bindObject.CurrentChanged += OnCurrentChanged;
			#endregion custom code
		}

		private void OnCurrentChanged(object sender, EventArgs e)
		{
			OnCurrentChanged();
		}

		/// <summary>
		/// This is public so a caller can refresh the panel, preview and tags without a
		/// CurrentChanged event.
		/// </summary>
		public void OnCurrentChanged()
		{
			#region custom code

			//update panel1 enabled
			this.splt.Panel1.Enabled = this.HasModel;

			//update preview
			this.ctlPreviewHandlerMenu.HandlePreview();

			//update tags
			this.ctlTagsEdit.BindUI(this.Model, null);

			#endregion custom code
		}

		public override string HelpKeyword
		{
			get
			{
				return "model";
			}
		}


		public async Task TryLoadListsAsync(Guid projectId)
		{
			// After one successful load, later calls return at once, whatever projectId they pass.
			if (m_isListsLoaded == true)
				return;

			try
			{
				var taskCategories = CtUIHelper.TryLoadModelCategoriesAsync(projectId, ctlCategory);
				var taskTags = CtUIHelper.TryLoadModelTagsAsync(projectId, ctlTagsEdit);

				// Both loads run at the same time. If either throws, the flag stays false and the
				// next call tries again.
				await Task.WhenAll(taskCategories, taskTags);

				m_isListsLoaded = true;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private bool m_isListsLoaded = false;


		#endregion public methods

		#region public properties
		public Model Model
		{
			get
			{
				// Model is null before SetBindingSource runs, when Current is null (for example,
				// an empty list), or when Current is not a Model.
				if (this.bindObject == null)
					return null;
				else
					return this.bindObject.Current as Model;
			}

		}

		public bool HasModel
		{
			get
			{
				return (this.Model != null);
			}
		}
		#endregion public properties

		#region event handlers

		private void TryScanForRelativePath(object sender, EventArgs e)
		{
			var item = this.Model;

			if (item == null)
				return;

			item.TryScanForRelativePath();
		}

		private void BrowseFileName(object sender, EventArgs e)
		{
			var item = this.Model;

			if (item == null)
				return;

			try
			{
				//initial folder
				string filePath = item.FilePath;
				// Path.GetDirectoryName can throw on a malformed path. The catch shows the error
				// and the dialog still opens.
				string filePathFolder = Path.GetDirectoryName(filePath);

				// An existing file is preselected in its own folder. If only the folder exists,
				// just the folder is used. If neither exists, the dialog keeps its previous
				// settings.
				if (File.Exists(filePath))
				{
					this.dlgOpen.InitialDirectory = filePathFolder;
					this.dlgOpen.FileName = Path.GetFileName(filePath);
				}
				else if (Directory.Exists(filePathFolder))
					this.dlgOpen.InitialDirectory = filePathFolder;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			//select filepath
			if (this.dlgOpen.ShowDialog(this) == DialogResult.OK)
				item.FileName = this.dlgOpen.FileName;
		}

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var item = this.Model;

			if (item == null)
				return;

			ProcessHelper.TryOpen(item.FilePath);
		}
		#endregion event handlers

		#region IHasPreviewHandler Members

		string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
		{
			var item = this.Model;

			if (item == null)
				return null;


			// The preview always gets exactly one path: the path of the current Model.
			return new string[] { item.FilePath };
		}

		#endregion




		#region splt_Panel1_SizeChanged

		private void OnSplitPanel1ClientSizeChanged(object sender, EventArgs e)
		{
			OnSplitPanel1ClientSizeChanged();
		}

		public void OnSplitPanel1ClientSizeChanged()
		{
			//extend the panel2 padding into the "right"
			var v = this.splt.Panel2.Padding;
			// Horizontal orientation gives Panel2 a left padding of 12 and keeps its right
			// padding. With the designer's right padding of 12, the result is Padding(12, 0, 12,
			// 0). Vertical orientation sets the left padding to 0.
			if (this.splt.Orientation == Orientation.Horizontal)
				this.splt.Panel2.Padding = new Padding(12, 0, v.Right, 0);
			else
				this.splt.Panel2.Padding = new Padding(0, 0, v.Right, 0);

		}
		#endregion


		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// components holds the tooltip and spell checker, so disposing it releases both.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Panel1 is fixed at a splitter distance of 589, so when the control is resized, only the
		/// preview panel grows or shrinks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCopyCategory = new System.Windows.Forms.BtnLightweight();
			this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
			this.lblCategory = new System.Windows.Forms.LblLabel();
			this.lblId = new System.Windows.Forms.LblLabel();
			this.txtId = new System.Windows.Forms.TxtTextBox();
			this.lnkFilePath = new System.Windows.Forms.LnkLabel();
			this.txtFileName = new System.Windows.Forms.TxtTextBox();
			this.btnBrowseFolder = new System.Windows.Forms.BtnLightweight();
			this.btnTryScanForRelativePath = new System.Windows.Forms.BtnLightweight();
			this.lblFileName = new System.Windows.Forms.LblLabel();
			this.cboFolderType = new System.Windows.Forms.CboComboBox();
			this.lblFilePath = new System.Windows.Forms.LblLabel();
			this.ctlNotesEdit = new Dravidor.Windows.CtlTextBoxMultilineEdit();
			this.txtNotes = new System.Windows.Forms.TxtTextBox();
			this.btnCopyTags = new System.Windows.Forms.BtnLightweight();
			this.lblTags = new System.Windows.Forms.LblLabel();
			this.ctlTagsEdit = new Dravidor.Windows.CtlTagsEdit();
			this.btnCopyNotes = new System.Windows.Forms.BtnLightweight();
			this.lblNotes = new System.Windows.Forms.LblLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
			this.splt = new System.Windows.Forms.SpltContainer();
			this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
			((System.ComponentModel.ISupportInitialize)(this.splt)).BeginInit();
			this.splt.Panel1.SuspendLayout();
			this.splt.Panel2.SuspendLayout();
			this.splt.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCopyCategory
			// 
			this.btnCopyCategory.Image = Properties.Resources.Copy16;
			this.btnCopyCategory.IsLightweight = true;
			this.btnCopyCategory.Location = new System.Drawing.Point(550, 75);
			this.btnCopyCategory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnCopyCategory.Name = "btnCopyCategory";
			this.btnCopyCategory.Size = new System.Drawing.Size(23, 23);
			this.btnCopyCategory.TabIndex = 5;
			this.btnCopyCategory.UseVisualStyleBackColor = true;
			// 
			// ctlCategory
			// 
			this.ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlCategory.Location = new System.Drawing.Point(150, 29);
			this.ctlCategory.Name = "ctlCategory";
			this.ctlCategory.Size = new System.Drawing.Size(439, 77);
			this.ctlCategory.TabIndex = 4;
			this.ctlCategory.Value = "";
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(9, 32);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(58, 15);
			this.lblCategory.TabIndex = 3;
			this.lblCategory.Text = "Category:";
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.Location = new System.Drawing.Point(9, 3);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(20, 15);
			this.lblId.TabIndex = 0;
			this.lblId.Text = "Id:";
			// 
			// txtId
			// 
			this.txtId.Editable = false;
			this.txtId.Location = new System.Drawing.Point(150, 0);
			this.txtId.Name = "txtId";
			this.txtId.ReadOnly = true;
			this.txtId.Size = new System.Drawing.Size(230, 23);
			this.txtId.TabIndex = 1;
			// 
			// lnkFilePath
			// 
			this.lnkFilePath.BackColor = System.Drawing.SystemColors.Control;
			this.lnkFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkFilePath.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkFilePath.Location = new System.Drawing.Point(150, 186);
			this.lnkFilePath.Margin = new System.Windows.Forms.Padding(3);
			this.lnkFilePath.Name = "lnkFilePath";
			this.lnkFilePath.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.lnkFilePath.Size = new System.Drawing.Size(400, 53);
			this.lnkFilePath.TabIndex = 11;
			this.lnkFilePath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// txtFileName
			// 
			this.txtFileName.Editable = false;
			this.txtFileName.Location = new System.Drawing.Point(150, 127);
			this.txtFileName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtFileName.MaxLength = 255;
			this.txtFileName.Multiline = true;
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.ReadOnly = true;
			this.txtFileName.Size = new System.Drawing.Size(400, 53);
			this.txtFileName.TabIndex = 8;
			// 
			// btnBrowseFolder
			// 
			this.btnBrowseFolder.Image = Properties.Resources.Browse16;
			this.btnBrowseFolder.IsLightweight = true;
			this.btnBrowseFolder.Location = new System.Drawing.Point(550, 186);
			this.btnBrowseFolder.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.btnBrowseFolder.Name = "btnBrowseFolder";
			this.btnBrowseFolder.Size = new System.Drawing.Size(23, 23);
			this.btnBrowseFolder.TabIndex = 12;
			this.toolTip.SetToolTip(this.btnBrowseFolder, "Re-select DWG file");
			this.btnBrowseFolder.UseVisualStyleBackColor = true;
			this.btnBrowseFolder.Click += new System.EventHandler(this.BrowseFileName);
			// 
			// btnTryScanForRelativePath
			// 
			this.btnTryScanForRelativePath.Image = Properties.Resources.Reset16;
			this.btnTryScanForRelativePath.IsLightweight = true;
			this.btnTryScanForRelativePath.Location = new System.Drawing.Point(550, 127);
			this.btnTryScanForRelativePath.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.btnTryScanForRelativePath.Name = "btnTryScanForRelativePath";
			this.btnTryScanForRelativePath.Size = new System.Drawing.Size(23, 23);
			this.btnTryScanForRelativePath.TabIndex = 9;
			this.toolTip.SetToolTip(this.btnTryScanForRelativePath, "Scan for relative path");
			this.btnTryScanForRelativePath.UseVisualStyleBackColor = true;
			this.btnTryScanForRelativePath.Click += new System.EventHandler(this.TryScanForRelativePath);
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(9, 109);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(61, 15);
			this.lblFileName.TabIndex = 6;
			this.lblFileName.Text = "File name:";
			// 
			// cboFolderType
			// 
			this.cboFolderType.DisplayMember = "Display";
			this.cboFolderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFolderType.Enabled = false;
			this.cboFolderType.FormattingEnabled = true;
			this.cboFolderType.Location = new System.Drawing.Point(12, 127);
			this.cboFolderType.Name = "cboFolderType";
			this.cboFolderType.Size = new System.Drawing.Size(132, 23);
			this.cboFolderType.TabIndex = 7;
			this.cboFolderType.ValueMember = "Value";
			// 
			// lblFilePath
			// 
			this.lblFilePath.AutoSize = true;
			this.lblFilePath.Location = new System.Drawing.Point(9, 189);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(55, 15);
			this.lblFilePath.TabIndex = 10;
			this.lblFilePath.Text = "File path:";
			// 
			// ctlNotesEdit
			// 
			this.ctlNotesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlNotesEdit.Location = new System.Drawing.Point(550, 339);
			this.ctlNotesEdit.Margin = new System.Windows.Forms.Padding(0);
			this.ctlNotesEdit.Name = "ctlNotesEdit";
			this.ctlNotesEdit.Size = new System.Drawing.Size(23, 23);
			this.ctlNotesEdit.TabIndex = 18;
			this.ctlNotesEdit.TextBox = this.txtNotes;
			// 
			// txtNotes
			// 
			this.txtNotes.Editable = true;
			this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
			this.txtNotes.Location = new System.Drawing.Point(150, 339);
			this.txtNotes.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNotes.Size = new System.Drawing.Size(400, 55);
			this.txtNotes.TabIndex = 17;
			// 
			// btnCopyTags
			// 
			this.btnCopyTags.Image = Properties.Resources.Copy16;
			this.btnCopyTags.IsLightweight = true;
			this.btnCopyTags.Location = new System.Drawing.Point(550, 245);
			this.btnCopyTags.Margin = new System.Windows.Forms.Padding(0);
			this.btnCopyTags.Name = "btnCopyTags";
			this.btnCopyTags.Size = new System.Drawing.Size(23, 23);
			this.btnCopyTags.TabIndex = 15;
			this.btnCopyTags.UseVisualStyleBackColor = true;
			// 
			// lblTags
			// 
			this.lblTags.AutoSize = true;
			this.lblTags.Location = new System.Drawing.Point(9, 248);
			this.lblTags.Name = "lblTags";
			this.lblTags.Size = new System.Drawing.Size(34, 15);
			this.lblTags.TabIndex = 13;
			this.lblTags.Text = "Tags:";
			// 
			// ctlTagsEdit
			// 
			this.ctlTagsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlTagsEdit.Location = new System.Drawing.Point(150, 245);
			this.ctlTagsEdit.Name = "ctlTagsEdit";
			this.ctlTagsEdit.Size = new System.Drawing.Size(423, 88);
			this.ctlTagsEdit.TabIndex = 14;
			// 
			// btnCopyNotes
			// 
			this.btnCopyNotes.Image = Properties.Resources.Copy16;
			this.btnCopyNotes.IsLightweight = true;
			this.btnCopyNotes.Location = new System.Drawing.Point(550, 362);
			this.btnCopyNotes.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnCopyNotes.Name = "btnCopyNotes";
			this.btnCopyNotes.Size = new System.Drawing.Size(23, 23);
			this.btnCopyNotes.TabIndex = 19;
			this.btnCopyNotes.UseVisualStyleBackColor = true;
			// 
			// lblNotes
			// 
			this.lblNotes.AutoSize = true;
			this.lblNotes.Location = new System.Drawing.Point(9, 342);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(41, 15);
			this.lblNotes.TabIndex = 16;
			this.lblNotes.Text = "Notes:";
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "dwg";
			this.dlgOpen.Filter = "Drawing (*.dwg)|*.dwg";
			this.dlgOpen.Title = "Select DWG File";
			// 
			// rapidSpellAsYouType
			// 
			this.rapidSpellAsYouType.AddMenuText = "Add";
			this.rapidSpellAsYouType.AllowAnyCase = false;
			this.rapidSpellAsYouType.AllowMixedCase = false;
			this.rapidSpellAsYouType.AutoCorrectEnabled = false;
			this.rapidSpellAsYouType.CheckAsYouType = true;
			this.rapidSpellAsYouType.CheckCompoundWords = false;
			this.rapidSpellAsYouType.CheckDisabledTextBoxes = false;
			this.rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
			this.rapidSpellAsYouType.ConsiderationRange = 500;
			this.rapidSpellAsYouType.ContextMenuStripEnabled = true;
			this.rapidSpellAsYouType.DictFilePath = null;
			this.rapidSpellAsYouType.FindCapitalizedSuggestions = true;
			this.rapidSpellAsYouType.GUILanguage = Keyoti.RapidSpell.LanguageType.ENGLISH;
			this.rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
			this.rapidSpellAsYouType.IgnoreCapitalizedWords = false;
			this.rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
			this.rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
			this.rapidSpellAsYouType.IgnoreMenuText = "Ignore";
			this.rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
			this.rapidSpellAsYouType.IgnoreWordsWithDigits = true;
			this.rapidSpellAsYouType.IgnoreXML = false;
			this.rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
			this.rapidSpellAsYouType.LanguageParser = Keyoti.RapidSpell.LanguageType.ENGLISH;
			this.rapidSpellAsYouType.LookIntoHyphenatedText = true;
			this.rapidSpellAsYouType.OptionsEnabled = true;
			this.rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
			this.rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.IsolatedStorage;
			this.rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
			this.rapidSpellAsYouType.SeparateHyphenWords = false;
			this.rapidSpellAsYouType.ShowAddMenuOption = true;
			this.rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
			this.rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
			this.rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
			this.rapidSpellAsYouType.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
			this.rapidSpellAsYouType.SuggestSplitWords = true;
			this.rapidSpellAsYouType.TextBoxBase = null;
			this.rapidSpellAsYouType.TextComponent = null;
			this.rapidSpellAsYouType.UnderlineColor = System.Drawing.Color.Red;
			this.rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.Wavy;
			this.rapidSpellAsYouType.UpdateAllTextBoxes = true;
			this.rapidSpellAsYouType.UserDictionaryFile = null;
			this.rapidSpellAsYouType.V2Parser = true;
			this.rapidSpellAsYouType.WarnDuplicates = true;
			// 
			// splt
			// 
			this.splt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splt.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splt.Location = new System.Drawing.Point(0, 6);
			this.splt.Name = "splt";
			// 
			// splt.Panel1
			// 
			this.splt.Panel1.Controls.Add(this.ctlPreviewHandlerMenu);
			this.splt.Panel1.Controls.Add(this.txtId);
			this.splt.Panel1.Controls.Add(this.ctlNotesEdit);
			this.splt.Panel1.Controls.Add(this.lblId);
			this.splt.Panel1.Controls.Add(this.btnCopyTags);
			this.splt.Panel1.Controls.Add(this.lblCategory);
			this.splt.Panel1.Controls.Add(this.lblTags);
			this.splt.Panel1.Controls.Add(this.ctlCategory);
			this.splt.Panel1.Controls.Add(this.ctlTagsEdit);
			this.splt.Panel1.Controls.Add(this.btnCopyCategory);
			this.splt.Panel1.Controls.Add(this.btnCopyNotes);
			this.splt.Panel1.Controls.Add(this.lblFilePath);
			this.splt.Panel1.Controls.Add(this.lblNotes);
			this.splt.Panel1.Controls.Add(this.cboFolderType);
			this.splt.Panel1.Controls.Add(this.txtNotes);
			this.splt.Panel1.Controls.Add(this.lblFileName);
			this.splt.Panel1.Controls.Add(this.lnkFilePath);
			this.splt.Panel1.Controls.Add(this.btnTryScanForRelativePath);
			this.splt.Panel1.Controls.Add(this.txtFileName);
			this.splt.Panel1.Controls.Add(this.btnBrowseFolder);
			this.splt.Panel1.ClientSizeChanged += new System.EventHandler(this.OnSplitPanel1ClientSizeChanged);
			// 
			// splt.Panel2
			// 
			this.splt.Panel2.Controls.Add(this.ctlPreviewHandler);
			this.splt.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
			this.splt.Size = new System.Drawing.Size(800, 438);
			this.splt.SplitterDistance = 589;
			this.splt.TabIndex = 0;
			// 
			// ctlPreviewHandlerMenu
			// 
			this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
			this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(550, 0);
			this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
			this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenu.SplitContainer = this.splt;
			this.ctlPreviewHandlerMenu.TabIndex = 2;
			// 
			// ctlPreviewHandler
			// 
			this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandler.Name = "ctlPreviewHandler";
			this.ctlPreviewHandler.Size = new System.Drawing.Size(195, 438);
			this.ctlPreviewHandler.TabIndex = 0;
			// 
			// CtlModelEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splt);
			this.Name = "CtlModelEdit";
			this.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
			this.Size = new System.Drawing.Size(800, 450);
			this.splt.Panel1.ResumeLayout(false);
			this.splt.Panel1.PerformLayout();
			this.splt.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splt)).EndInit();
			this.splt.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

	}

}
