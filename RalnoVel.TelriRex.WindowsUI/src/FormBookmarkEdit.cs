/*
 * Provides a Windows Forms dialog that edits one Bookmark held in the base class's BusinessObject,
 * reached through the Bookmark property. It is built either from an id, loaded when the form is
 * first shown, or from an object passed in. OnShown loads the bookmark if needed, starts the
 * owner-name lookup, opens an edit level and binds the controls through bindObject, then waits for
 * the category and tag lists before AfterLoading. RebindUIAsync closes that edit level by applying
 * and saving or by cancelling. OnObjectSaved and OnObjectDeleted react to objects changed
 * elsewhere: they refresh the owner text, or close the form when the owner is deleted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// The controls, bindObject, ewiProvider and pnlMain come from the base form, which this class
    /// fills with bookmark fields.
    /// </summary>
    public class FormBookmarkEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Used only to load the bookmark in OnShown. It stays Guid.Empty when a bookmark is passed
        /// in.
        /// </summary>
        private Guid m_id;

        /// <summary>
        /// InitializeComponent must run before SetUpBindings, because it creates the controls being
        /// bound. Until BindUI runs, bindObject's data source is the Bookmark type and not an
        /// object.
        /// </summary>
        public FormBookmarkEdit()
        {
            InitializeComponent();
            SetUpBindings();
        }

        /// <summary>
        /// Leaves BusinessObject unset, so OnShown loads the bookmark from this id.
        /// </summary>
        public FormBookmarkEdit(Guid id)
            : this()
        {
            m_id = id;
        }

        /// <summary>
        /// With BusinessObject set here, m_id stays Guid.Empty and OnShown skips the load.
        /// </summary>
        public FormBookmarkEdit(Bookmark bookmark)
            : this()
        {
            BusinessObject = bookmark;
        }

        /// <summary>
        /// Owner name is not bound; TryLoadOwnerNameAsync and OnObjectSaved write it into txtOwner
        /// directly.
        /// </summary>
        private void SetUpBindings()
        {
            txtId.Bind(bindObject, Bookmark.IdProperty);
            txtOwnerType.Bind(bindObject, Bookmark.OwnerTypeDisplayProperty);
            ctlCategory.Bind(bindObject, Bookmark.CategoryProperty);
            txtName.Bind(bindObject, Bookmark.NameProperty);
            txtUrl.Bind(bindObject, Bookmark.UrlProperty);
            txtNotes.Bind(bindObject, Bookmark.NotesProperty);
        }

        /// <summary>
        /// Load order matters here. BindUI needs the bookmark, so it is loaded first; categories
        /// and tags are awaited before AfterLoading, but the owner name is not.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode)
                return;

            BeforeLoading();
            // Only the id constructor leaves the object unset. A bookmark passed in is never
            // reloaded.
            if (Bookmark is null)
                await TryLoadBookmarkAsync().ConfigureAwait(true);

            //Fire-and-forget (no need to await)
            var ownerTask = TryLoadOwnerNameAsync();
            // The owner task runs synchronously up to its first await, so for a General owner the
            // owner panel is already hidden by the time binding starts.
            BindUI();
            Task categoriesTask = TryLoadCategoriesAsync();
            Task tagsTask = TryLoadTagsAsync();
            // Each loader reports its own failures in its catch block.
            await Task.WhenAll(new Task[] { categoriesTask, tagsTask }).ConfigureAwait(true);

            AfterLoading();

            // Only a new bookmark gets focus on the name box; an existing one keeps the default
            // focus.
            if (Bookmark != null && Bookmark.IsNew)
                txtName.Focus();
        }

        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.Bookmark16);
        }

        public override string HelpKeyword => "bookmark";

        /// <summary>
        /// On failure BusinessObject stays unset, so Bookmark is null afterwards: BindUI binds to
        /// the type, and the category and tag loaders return at once.
        /// </summary>
        private async Task TryLoadBookmarkAsync()
        {
            try
            {
                Bookmark bookmark = await Bookmark.GetBookmarkAsync(m_id);
                BusinessObject = bookmark;
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.Bookmark, ex);
            }
        }

        /// <summary>
        /// The bookmark is read into a local once, so a replaced BusinessObject does not change
        /// which owner is looked up after the await. Failures here are only dumped, not shown,
        /// because the owner name is informational. The default case leaves the owner box empty.
        /// </summary>
        private async Task TryLoadOwnerNameAsync()
        {
            try
            {
                Bookmark bookmark = Bookmark;
                // A General owner has no name to show, so its panel is hidden. Docking then moves
                // the name and URL panel up into that space.
                switch (bookmark.OwnerType)
                {
                    case OwnerType.General:
                        pnlOwner.Visible = false;
                        break;
                    case OwnerType.Project:
                        txtOwner.Text = await Dravidor.Cooperative.Business.ProjectBase.GetNumberAndNameAsync(bookmark.OwnerId);
                        break;
                    case OwnerType.Company:
                        txtOwner.Text = await Company.GetCompanyNameAsync(bookmark.OwnerId);
                        break;
                    case OwnerType.Contact:
                        txtOwner.Text = await Contact.GetContactNameAsync(bookmark.OwnerId);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Null while BusinessObject is unset or holds something other than a Bookmark.
        /// </summary>
        public Bookmark Bookmark => BusinessObject as Bookmark;
       
        /// <summary>
        /// BeginEdit has to run before the object becomes the data source, so that CancelEdit can
        /// later undo every bound change.
        /// </summary>
        private void BindUI()
        {
            if (DesignMode)
                return;

            Bookmark bookmark = Bookmark;
            // With no object, binding to the type keeps the controls' bindings valid while they
            // stay empty.
            if (bookmark == null)
                bindObject.DataSource = typeof(Bookmark);
            else
            {
                bookmark.BeginEdit();
                bindObject.DataSource = bookmark;
                // The tags control gets the same object, so every call to BindUI rebinds it as
                // well.
                ctlTagsEdit.BindUI(bookmark, null);
            }
        }

        private async Task TryLoadCategoriesAsync()
        {
            // The bookmark is null when loading it failed.
            if (Bookmark is null)
                return;

            try
            {
                // Categories are looked up by the bookmark's owner, so bookmarks of different
                // owners get different category lists.
                await CtUIHelper.TryLoadBookmarkCategoriesAsync(Bookmark.OwnerId, ctlCategory).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        private async Task TryLoadTagsAsync()
        {
            if (Bookmark is null)
                return;

            try
            {
                var tags = await Bookmark.GetTagsAsync(Bookmark.OwnerId);

                // The tag list is also per owner; it becomes the combo's item source while its
                // bindings are suspended.
                ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Ends the edit session started in BindUI, either saving or cancelling it. Returns true
        /// only when the save succeeded or the cancel ran; on a failed save the edits stay in the
        /// form.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            BeforeRebindUI(saveObject);

            bool operationCompleted = false;
            // Keeps the binding source quiet while the object is unbound and replaced. Events come
            // back on in the finally block before the reset, so the controls refresh once.
            bindObject.RaiseListChangedEvents = false;
            try
            {
                // Unbinding must come before ApplyEdit or CancelEdit, or the binding source's
                // pending edit level would no longer match the object's.
                bindObject.Unbind(saveObject);

                var bookmark = Bookmark;

                if (saveObject)
                {
                    // ApplyEdit commits the edit level opened by BeginEdit in BindUI; the save
                    // then runs on the committed state.
                    bookmark.ApplyEdit();
                    try
                    {
                        // SaveAsync returns a new instance, so the form must hold and announce the
                        // returned one, not the one it edited.
                        var savedObject = await bookmark.SaveAsync();
                        bookmark = savedObject;
                        BusinessObject = savedObject;

                        // Other open forms receive the saved instance through their OnObjectSaved.
                        ObjectEventHelper.Instance.OnObjectSaved(this, bookmark);
                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // CancelEdit restores the values from before BeginEdit.
                    bookmark.CancelEdit();
                    operationCompleted = true;
                }
            }
            finally
            {
                // After a failed save the object is bound again, and BeginEdit runs again, so the
                // user can fix the input and retry.
                if (rebind || !operationCompleted)
                    BindUI();
                // Example: a successful save with rebind false skips both BindUI and the reset and
                // returns true. A failed save leaves operationCompleted false, so the object is
                // bound again, the controls are reset, and false is returned.
                bindObject.RaiseListChangedEvents = true;
                if (rebind || !operationCompleted)
                    bindObject.ResetBindings(false);

                // Receives both the mode and the outcome, so the base form can act on a failed
                // save differently.
                AfterRebindUI(saveObject, operationCompleted);
            }
            return operationCompleted;
        }

        /// <summary>
        /// Click handler of btnOpenUrl. It passes the Url value held by the bookmark object to
        /// ProcessHelper.
        /// </summary>
        private void OpenUrl(object sender, EventArgs e)
        {
            Bookmark bm = Bookmark;
            ProcessHelper.TryOpenWebsite(bm.Url);
        }

        /// <summary>
        /// A saved object counts only if its type matches a case here and its Id equals the
        /// bookmark's OwnerId. For a project the text comes from ToString, for a company from Name,
        /// and for a contact from SurnameFirstName.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            Bookmark bookmark = Bookmark;

            if (bookmark is null)
                return;

            if (obj is Project project && project.Id == bookmark.OwnerId)
                txtOwner.Text = project.ToString();
            else if (obj is Company company && company.Id == bookmark.OwnerId)
                txtOwner.Text = company.Name;
            else if (obj is Contact contact && contact.Id == bookmark.OwnerId)
                txtOwner.Text = contact.SurnameFirstName;
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            // A deletion raised by this form itself is ignored.
            if (sender == this)
                return;

            // Without a bookmark there is no owner id to compare against.
            Bookmark bookmark = Bookmark;
            if (bookmark is null)
                return;

            // The bookmark cannot exist without its owner, so the form closes when the owner is
            // deleted.
            if (bookmark.OwnerId == id)
                Close();
        }

        #region IDisposable override

        protected override void Dispose(bool disposing)
        {
            // components holds the tool tip, the one part created with this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region UI controls

        /// <summary>
        /// Builds the layout. pnlTop, pnlOwner and panel2 dock to the top at heights 0, 67 and 96
        /// in that order, because pnlMain adds them in reverse. The split container fills the rest
        /// from 312, with tags above and notes below.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            
            this.ctlCategory = new Dravidor.Windows.CtlVirtualFolderEdit();
            this.lblCategory = new System.Windows.Forms.LblLabel();
            this.txtId = new System.Windows.Forms.TxtTextBox();
            this.lblId = new System.Windows.Forms.LblLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblOwnerType = new System.Windows.Forms.LblLabel();
            this.txtOwnerType = new System.Windows.Forms.TxtTextBox();
            this.split = new System.Windows.Forms.SpltContainer();
            this.ctlTagsEdit = new Dravidor.Windows.CtlTagsEdit();
            this.pnlTagsLeft = new System.Windows.Forms.Panel();
            this.lblTags = new System.Windows.Forms.LblLabel();
            this.txtNotes = new System.Windows.Forms.TxtTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNotes = new System.Windows.Forms.LblLabel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.txtUrl = new System.Windows.Forms.TxtTextBox();
            this.lblUrl = new System.Windows.Forms.LblLabel();
            this.pnlOwner = new System.Windows.Forms.Panel();
            this.txtOwner = new System.Windows.Forms.TxtTextBox();
            this.lblOwner = new System.Windows.Forms.LblLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOpenUrl = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.pnlTagsLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlOwner.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Bookmark);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.split);
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Controls.Add(this.pnlOwner);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // ctlCategory
            // 
            this.ctlCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCategory.Location = new System.Drawing.Point(150, 3);
            this.ctlCategory.Name = "ctlCategory";
            this.ctlCategory.Size = new System.Drawing.Size(439, 77);
            this.ctlCategory.TabIndex = 1;
            this.ctlCategory.Value = "";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(9, 6);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(58, 15);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "Category:";
            // 
            // txtId
            // 
            this.txtId.Editable = false;
            this.txtId.Location = new System.Drawing.Point(150, 12);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(230, 23);
            this.txtId.TabIndex = 1;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(9, 15);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(20, 15);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "Id:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblOwnerType);
            this.pnlTop.Controls.Add(this.txtOwnerType);
            this.pnlTop.Controls.Add(this.txtId);
            this.pnlTop.Controls.Add(this.lblId);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(784, 67);
            // 
            // lblOwnerType
            // 
            this.lblOwnerType.AutoSize = true;
            this.lblOwnerType.Location = new System.Drawing.Point(9, 44);
            this.lblOwnerType.Name = "lblOwnerType";
            this.lblOwnerType.Size = new System.Drawing.Size(35, 15);
            this.lblOwnerType.TabIndex = 2;
            this.lblOwnerType.Text = "Type:";
            // 
            // txtOwnerType
            // 
            this.txtOwnerType.Editable = false;
            this.txtOwnerType.Location = new System.Drawing.Point(150, 41);
            this.txtOwnerType.Name = "txtOwnerType";
            this.txtOwnerType.ReadOnly = true;
            this.txtOwnerType.Size = new System.Drawing.Size(230, 23);
            this.txtOwnerType.TabIndex = 3;
            // 
            // split
            //
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Location = new System.Drawing.Point(0, 312);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.split.Panel1.Controls.Add(this.ctlTagsEdit);
            this.split.Panel1.Controls.Add(this.pnlTagsLeft);
            this.split.Panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.split.Panel2.Controls.Add(this.txtNotes);
            this.split.Panel2.Controls.Add(this.panel1);
            this.split.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.split.Size = new System.Drawing.Size(784, 214);
            this.split.SplitterDistance = 84;
            this.split.TabIndex = 3;
            this.split.UseSettingsSplitContainer = true;
            // 
            // ctlTagsEdit
            // 
            this.ctlTagsEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctlTagsEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTagsEdit.Location = new System.Drawing.Point(150, 3);
            this.ctlTagsEdit.Name = "ctlTagsEdit";
            this.ctlTagsEdit.Size = new System.Drawing.Size(423, 81);
            this.ctlTagsEdit.TabIndex = 1;
            // 
            // pnlTagsLeft
            // 
            this.pnlTagsLeft.Controls.Add(this.lblTags);
            this.pnlTagsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTagsLeft.Location = new System.Drawing.Point(0, 3);
            this.pnlTagsLeft.Name = "pnlTagsLeft";
            this.pnlTagsLeft.Size = new System.Drawing.Size(150, 81);
            this.pnlTagsLeft.TabIndex = 0;
            // 
            // lblTags
            // 
            this.lblTags.AutoSize = true;
            this.lblTags.Location = new System.Drawing.Point(9, 3);
            this.lblTags.Name = "lblTags";
            this.lblTags.Size = new System.Drawing.Size(34, 15);
            this.lblTags.TabIndex = 0;
            this.lblTags.Text = "Tags:";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtNotes.Editable = true;
            this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.Location = new System.Drawing.Point(150, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(400, 120);
            this.txtNotes.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNotes);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 120);
            this.panel1.TabIndex = 38;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(9, 3);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(41, 15);
            this.lblNotes.TabIndex = 7;
            this.lblNotes.Text = "Notes:";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(150, 86);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 23);
            this.txtName.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 89);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 15);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name:";
            // 
            // txtUrl
            // 
            this.txtUrl.Editable = true;
            this.ewiProvider.SetIconPadding(this.txtUrl, 23);
            this.txtUrl.Location = new System.Drawing.Point(150, 115);
            this.txtUrl.MaxLength = 2083;
            this.txtUrl.Multiline = true;
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(400, 98);
            this.txtUrl.SuppressNewLine = true;
            this.txtUrl.TabIndex = 5;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(9, 118);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(31, 15);
            this.lblUrl.TabIndex = 4;
            this.lblUrl.Text = "URL:";
            // 
            // pnlOwner
            // 
            this.pnlOwner.Controls.Add(this.txtOwner);
            this.pnlOwner.Controls.Add(this.lblOwner);
            this.pnlOwner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOwner.TabIndex = 1;
            this.pnlOwner.Location = new System.Drawing.Point(0, 67);
            this.pnlOwner.Name = "pnlOwner";
            this.pnlOwner.Size = new System.Drawing.Size(784, 29);
            // 
            // txtOwner
            // 
            this.txtOwner.Editable = false;
            this.txtOwner.Location = new System.Drawing.Point(150, 3);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.ReadOnly = true;
            this.txtOwner.Size = new System.Drawing.Size(400, 23);
            this.txtOwner.TabIndex = 1;
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(9, 6);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(45, 15);
            this.lblOwner.TabIndex = 0;
            this.lblOwner.Text = "Owner:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOpenUrl);
            this.panel2.Controls.Add(this.txtUrl);
            this.panel2.Controls.Add(this.ctlCategory);
            this.panel2.Controls.Add(this.lblUrl);
            this.panel2.Controls.Add(this.lblCategory);
            this.panel2.Controls.Add(this.txtName);
            this.panel2.Controls.Add(this.lblName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.TabIndex = 2;
            this.panel2.Location = new System.Drawing.Point(0, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(784, 216);
            // 
            // btnOpenUrl
            // 
            this.btnOpenUrl.Image = Properties.Resources.ArrowRight16;
            this.btnOpenUrl.IsLightweight = true;
            this.btnOpenUrl.Location = new System.Drawing.Point(550, 115);
            this.btnOpenUrl.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnOpenUrl.Name = "btnOpenUrl";
            this.btnOpenUrl.Size = new System.Drawing.Size(23, 23);
            this.btnOpenUrl.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnOpenUrl, "Open URL");
            this.btnOpenUrl.UseVisualStyleBackColor = true;
            this.btnOpenUrl.Click += OpenUrl;
            // 
            // FormBookmarkEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "FormBookmarkEdit";
            this.Text = "Edit Bookmark";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            this.split.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            this.pnlTagsLeft.ResumeLayout(false);
            this.pnlTagsLeft.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlOwner.ResumeLayout(false);
            this.pnlOwner.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the category
        /// editor.
        /// </summary>
        public Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
        private System.Windows.Forms.LblLabel lblCategory;
        private System.Windows.Forms.TxtTextBox txtId;
        private System.Windows.Forms.LblLabel lblId;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.SpltContainer split;
        private Dravidor.Windows.CtlTagsEdit ctlTagsEdit;
        private System.Windows.Forms.Panel pnlTagsLeft;
        private System.Windows.Forms.LblLabel lblTags;
        private System.Windows.Forms.TxtTextBox txtNotes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LblLabel lblNotes;     
        private System.Windows.Forms.TxtTextBox txtUrl;
        private System.Windows.Forms.LblLabel lblUrl;
        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.LblLabel lblName;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlOwner;
        private System.Windows.Forms.TxtTextBox txtOwner;
        private System.Windows.Forms.LblLabel lblOwner;
        private System.Windows.Forms.LblLabel lblOwnerType;
        private System.Windows.Forms.TxtTextBox txtOwnerType;
        private System.Windows.Forms.BtnLightweight btnOpenUrl;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        #endregion
    }
}
