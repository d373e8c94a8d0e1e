/*
 * Shows one owner's tags and notes as read-only, borderless text that blends into the control's
 * background. A caller first calls LoadTagsNotes with an owner type and id, or with a project,
 * company or contact summary, which stores that pair in m_ownerType and m_id and fills both text
 * boxes. The edit button opens FormTagsNotesEdit for the stored pair, the reload button fetches
 * that owner's note again, and OnObjectSaved refreshes the text when a saved object has the same
 * id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class CtlTagsNotesView : UserControlBaseOnObjectXyz
	{
		private OwnerType m_ownerType;
		private Guid 	  m_id;
		private Panel pnlTop;
		private ToolTip toolTip;
		private BtnLightweight btnEditSave;
		private BtnLightweight btnReload;
		private Panel pnlNotes;
		private TxtTextBox txtNotes;
		private Keyoti.RapidSpell.RapidSpellAsYouType rapidSpellAsYouType;
		private TxtTextBox txtTags;
		private LblHeadingTny lblTagsNotes;
		private Panel pnlTags;
		private LblLine lblLine;
		private IContainer components = null;

		public CtlTagsNotesView()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetBackColor();
		}

		/// <summary>
		/// Copies the control's background onto both text boxes; OnLoad calls it once, so a later
		/// BackColor change needs another call.
		/// </summary>
		public void SetBackColor()
		{
			txtTags   .BackColor = BackColor;
			txtNotes  .BackColor = BackColor;
		}

		public void LoadTagsNotes(OwnerType ownerType, Guid id, String tags, String notes)
		{
			m_ownerType = ownerType;
			m_id        = id;
			LoadTagsNote(tags, notes);
		}

		public void LoadTagsNotes(ProjectSummary project)
		{
			LoadTagsNotes(OwnerType.Project, project.Id, project.Tags.ToString(), project.Notes);
		}

		public void LoadTagsNotes(CompanySummary company)
		{
			LoadTagsNotes(OwnerType.Company, company.Id, company.Tags.ToString(), company.Notes);
		}
		
		public void LoadTagsNotes(ContactSummary contact)
		{
			LoadTagsNotes(OwnerType.Contact, contact.Id, contact.Tags.ToString(), contact.Notes);
		}
		
		/// <summary>
		/// Fills the boxes without touching m_ownerType or m_id; each comma in tags gains a
		/// following space, so "red,blue" shows as "red, blue".
		/// </summary>
		public void LoadTagsNote(String tags, String notes)
		{
			txtTags .Text = tags.Replace(",", ", ");
			txtNotes.Text = notes;
			txtNotes.AutoScrollVertically(true);
		}

		void Edit(object sender, EventArgs e)
		{
			FormTagsNotesEdit f = new FormTagsNotesEdit(m_ownerType, m_id);
			f.ShowDialog();
		}

		async void Reload(object sender, EventArgs e)
		{
			try
			{
				// Fetches again by the stored owner type; a load failure is caught and reported
				// here instead of escaping this async void handler.
				switch (m_ownerType)
				{
					case OwnerType.Project:
						ProjectNote projectNote = await ProjectNote.GetProjectNoteAsync(m_id);
						LoadTagsNote(projectNote.Tags, projectNote.Notes);
						break;

					case OwnerType.Company:
						CompanyNote companyNote = await CompanyNote.GetCompanyNoteAsync(m_id);
						LoadTagsNote(companyNote.Tags, companyNote.Notes);
						break;

					case OwnerType.Contact:
						ContactNote contactNote = await ContactNote.GetContactNoteAsync(m_id);
						LoadTagsNote(contactNote.Tags, contactNote.Notes);
						break;
				}
			}
			catch(Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsCtb.TagsPlusNotes, ex);
			}
		}

		override public void OnObjectSaved(Object obj)
		{
			// Refreshes only for an ITagsNotes whose Id equals m_id; any other saved object is
			// ignored.
			ITagsNotes tn = obj as ITagsNotes;
			if (tn == null) return;
			if (tn.Id != m_id) return;
			LoadTagsNote(tn.Tags, tn.Notes);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
            this.components       = new System.ComponentModel.Container();
            this.pnlTop           = new System.Windows.Forms.Panel();
            this.lblLine          = new System.Windows.Forms.LblLine();
            this.lblTagsNotes     = new System.Windows.Forms.LblHeadingTny();
            this.btnEditSave      = new System.Windows.Forms.BtnLightweight();
            this.btnReload        = new System.Windows.Forms.BtnLightweight();
            this.toolTip          = new System.Windows.Forms.ToolTip(this.components);
            this.txtTags          = new System.Windows.Forms.TxtTextBox();
            this.pnlNotes         = new System.Windows.Forms.Panel();
            this.txtNotes         = new System.Windows.Forms.TxtTextBox();
            this.rapidSpellAsYouType = new Keyoti.RapidSpell.RapidSpellAsYouType(this.components);
            this.pnlTags         = new System.Windows.Forms.Panel();
            this.pnlTop          .SuspendLayout();
            this.pnlNotes        .SuspendLayout();
            this.pnlTags         .SuspendLayout();
            this.SuspendLayout();
            this.pnlTop          .Controls.Add (this.lblLine);
            this.pnlTop          .Controls.Add (this.lblTagsNotes);
            this.pnlTop          .Controls.Add (this.btnEditSave);
            this.pnlTop          .Controls.Add (this.btnReload);
            this.pnlTop          .Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(240, 46);
            this.pnlTop.TabIndex = 0;
            this.lblLine          .Dock = DockStyle.Top;
            this.lblLine.Location = new System.Drawing.Point(0, 19);
            this.lblLine.Name = "lblLine";
            this.lblLine.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblLine.Size = new System.Drawing.Size(240, 1);
            this.lblLine.TabIndex = 1;
            this.lblTagsNotes    .AutoSize = true;
            this.lblTagsNotes    .Dock = DockStyle.Top;
            this.lblTagsNotes    .ForeColor = SystemColors.GrayText;
            this.lblTagsNotes.Location = new System.Drawing.Point(0, 0);
            this.lblTagsNotes.Name = "lblTagsNotes";
            this.lblTagsNotes.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblTagsNotes.Size = new System.Drawing.Size(83, 19);
            this.lblTagsNotes.TabIndex = 0;
            this.lblTagsNotes.Text = "TAGS + NOTES";
            this.btnEditSave      .Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEditSave      .IsLightweight = true;
            this.btnEditSave.Location = new System.Drawing.Point(3, 23);
            this.btnEditSave.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnEditSave.Name = "btnEditSave";
            this.btnEditSave.Size = new System.Drawing.Size(23, 23);
            this.btnEditSave.TabIndex = 0;
            this.toolTip          .SetToolTip(this.btnEditSave, "Edit");
            this.btnEditSave      .UseVisualStyleBackColor = true;
            this.btnEditSave      .Click += new System.EventHandler(this.Edit);
            this.btnReload        .Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReload        .IsLightweight = true;
            this.btnReload.Location = new System.Drawing.Point(26, 23);
            this.btnReload.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(23, 23);
            this.btnReload.TabIndex = 4;
            this.toolTip          .SetToolTip(this.btnReload, "Reload from database");
            this.btnReload        .UseVisualStyleBackColor = true;
            this.btnReload        .Click += new System.EventHandler(this.Reload);
            this.txtTags          .BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTags          .Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTags          .Editable = false;
            this.txtTags          .Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.txtTags.Location = new System.Drawing.Point(0, 3);
            this.txtTags.Multiline = true;
            this.txtTags.Name = "txtTags";
            this.txtTags.ReadOnly = true;
            this.txtTags.Size = new System.Drawing.Size(240, 30);
            this.txtTags.TabIndex = 0;
            this.toolTip          .SetToolTip(this.txtTags, "Tags");
            this.pnlNotes        .Controls.Add (this.txtNotes);
            this.pnlNotes        .Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.Location = new System.Drawing.Point(0, 82);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlNotes.Size = new System.Drawing.Size(240, 38);
            this.pnlNotes.TabIndex = 2;
            this.txtNotes         .BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNotes         .Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes         .Editable = false;
            this.txtNotes         .Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.Location = new System.Drawing.Point(0, 3);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.Size = new System.Drawing.Size(240, 35);
            this.txtNotes.TabIndex = 0;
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
            this.rapidSpellAsYouType.UnderlineStyle = Keyoti.RapidSpell.UnderlineStyle.ZigZag;
            this.rapidSpellAsYouType.UpdateAllTextBoxes = true;
            this.rapidSpellAsYouType.UserDictionaryFile = null;
            this.rapidSpellAsYouType.V2Parser = true;
            this.rapidSpellAsYouType.WarnDuplicates = true;
            this.pnlTags         .Controls.Add (this.txtTags);
            this.pnlTags         .Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTags.Location = new System.Drawing.Point(0, 46);
            this.pnlTags.Name = "pnlTags";
            this.pnlTags.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlTags.Size = new System.Drawing.Size(240, 36);
            this.pnlTags.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlNotes);
            this.Controls.Add(this.pnlTags);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlTagsNotesView";
            this.Size = new System.Drawing.Size(240, 120);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.pnlTags.ResumeLayout(false);
            this.pnlTags.PerformLayout();
            this.ResumeLayout(false);
		}
	}
}
