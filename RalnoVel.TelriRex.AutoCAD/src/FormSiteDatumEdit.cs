/*
 * Edits an existing site datum in a dialog: the controls are bound to its properties through
 * bindObject, and each edit session is wrapped in BeginEdit, then ApplyEdit or CancelEdit. The
 * constructor runs the designer setup and the bindings, then stores the datum and fills the layer
 * list. OnLoad attaches the datum and starts filling the two block lists in the background.
 * RebindUIAsync commits or rolls back the edit and, if asked, starts a new one. The pick buttons
 * let the user choose a block reference in the active drawing and write its name straight into the
 * datum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Form for editing an existing SiteDatum.
    /// </summary>
    public class FormSiteDatumEdit : Dravidor.Windows.Csla.FormBaseEdit
    {
        #region Constructors

        /// <summary>
        /// Available for serialization (used by the designer).
        /// Sets up the component, controls, and Csla binding.
        /// </summary>
        protected FormSiteDatumEdit()
            : base()
        {
            // Must run before SetUpBindings, because the controls that get bound are created here.
            InitializeComponent();

            SetUpBindings();
        }

        /// <summary>
        /// Constructor, sets up the form with the SiteDatum and layer names.
        /// </summary>
        /// <param name="siteDatum">Target SiteDatum for editing.</param>
        /// <param name="layerNames">The list of all layer names defined in the model.</param>
        public FormSiteDatumEdit(SiteDatum siteDatum, string[] layerNames)
            : this()
        {
            SiteDatum = siteDatum;

            // BusinessObject is the base form's reference; SiteDatum keeps the typed one this form
            // uses.
            BusinessObject = siteDatum;

            // The layer list is used exactly as given, unlike the block lists, which are merged
            // from two sources in LoadDropDownDataSourcesAsync.
            cboLayer.DataSource = layerNames;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Target SiteDatum being edited.
        /// </summary>
        public SiteDatum SiteDatum { get; private set; }

        /// <summary>
        /// Owns the tooltip component and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Bindings

        /// <summary>
        /// Bind the data to the controls
        /// </summary>
        private void SetUpBindings()
        {
            // Bind fields
            txtName.Bind(this.bindObject, SiteDatum.NameProperty);
            txtNumber.Bind(this.bindObject, SiteDatum.NumberProperty);
            txtNumberPadding.Bind(this.bindObject, SiteDatum.NumberPaddingProperty);
            cboDatumBlock.Bind(this.bindObject, SiteDatum.DatumBlockProperty);
            cboPointBlock.Bind(this.bindObject, SiteDatum.PointBlockProperty);
            cboLayer.Bind(this.bindObject, SiteDatum.LayerProperty);
            txtComments.Bind(this.bindObject, SiteDatum.CommentsProperty);
        }

        #endregion

        #region Event handlers and tasks

        /// <summary>
        /// Override OnLoad, set up the UI content.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer also runs OnLoad, and it has no datum and no drawing to read.
            if (DesignMode)
                return;

            // Attaches the datum before the lists load, so the bound fields show their values at
            // once.
            BindUI();

            // Not awaited, so OnLoad returns right away and the block combo boxes are filled
            // later.
            LoadDropDownDataSourcesAsync();
        }

        /// <summary>
        /// Initializes the UI with values from the business object.
        /// </summary>
        private void BindUI()
        {
            // Set the DataSource for the bindSource
            if (SiteDatum == null)
                return;

            //- Add the object to be edited to edit stack
            SiteDatum.BeginEdit();

            //- Back BindObjectSource to the BusinessObject
            bindObject.DataSource = SiteDatum;
        }

        /// <summary>
        /// Loads available block names into the DropDownLists.
        /// </summary>
        private async Task LoadDropDownDataSourcesAsync()
        {
            // Without a datum or its model there are no drawing block names to offer, so the block
            // lists are left as they are.
            if (SiteDatum == null) return;

            Model model = SiteDatum.Model;

            if (model == null) return;

            // These lists are filled on a pool thread and only read after the await, once the work
            // has finished.
            List<string> datumBlockList = new List<string>();
            List<string> pointBlockList = new List<string>();

            // Do this in a task, because it'll take a while.
            await Task.Run(() =>
            {
                // Get the list of block names from the global list
                List<string> globalDatumBlocks = SiteDatumManager.GetSiteDatumBlocks();
                List<string> globalPointBlocks = SitePointManager.GetSitePointBlocks();

                // Get the list of block names from the drawing
                model.GetSiteDatumListValues(out string[] datumBlockNames, out string[] pointBlockNames);

                // Drawing names come first and global names are appended only if absent; e.g.
                // drawing ["A","B"] and global ["B","C"] give ["A","B","C"]. Contains is
                // case-sensitive, so "a" and "A" would both stay.
                datumBlockList.AddRange(datumBlockNames);

                foreach (string blockName in globalDatumBlocks)
                {
                    if (!datumBlockList.Contains(blockName))
                        datumBlockList.Add(blockName);
                }

                pointBlockList.AddRange(pointBlockNames);

                foreach (string blockName in globalPointBlocks)
                {
                    if (!pointBlockList.Contains(blockName))
                        pointBlockList.Add(blockName);
                }
            });
            // Now set the datasources
            cboDatumBlock.SuspendBindingsAndSetDataSource(datumBlockList.ToArray());
            // After the await, this code resumes on the UI thread that called OnLoad, so setting
            // the combo data sources here is done on the thread that owns the controls.
            cboPointBlock.SuspendBindingsAndSetDataSource(pointBlockList.ToArray());
        }

        /// <summary>
        /// Updates displayed fields.
        /// </summary>
        /// <param name="saveObject">If true, the business object is saved.</param>
        /// <param name="rebind">If true, the UI is rebound to display the business object.</param>
        protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            bool retVal = false;

            // Stops list-change events so the controls don't refresh while the object is unbound
            // and its edit is committed or undone.
            bindObject.RaiseListChangedEvents = false;

            try
            {
                // Update the object and unbind the UI
                bindObject.Unbind(saveObject);

                // ApplyEdit keeps the changes of the current edit level, while CancelEdit rolls
                // the datum back to its state at the matching BeginEdit.
                if (saveObject)
                {
                    if (SiteDatum != null)
                        SiteDatum.ApplyEdit();

                    retVal = true;
                }
                else
                {
                    if (SiteDatum != null)
                        SiteDatum.CancelEdit();

                    retVal = true;
                }
            }
            finally
            {
                // retVal is true on both branches, so only an exception from Unbind or the edit
                // calls stops the rebind; that exception still propagates after this finally
                // block. BindUI calls BeginEdit again, opening a new edit level for further
                // changes.
                if (rebind & retVal)
                    BindUI();

                bindObject.RaiseListChangedEvents = true;

                // Runs after the events are switched back on, so the controls re-read every value
                // from the freshly attached datum.
                if (rebind & retVal)
                    bindObject.ResetBindings(false);
            }

            return Task.FromResult(retVal);
        }

        private void PickDatumBlock(object sender, EventArgs e)
        {
            if (SiteDatum == null)
                return;

            string name = PickBlock(SiteDatum.DatumBlockProperty.FriendlyName);

            // A null or empty name means the pick was cancelled or failed, and the current value
            // is kept.
            if (!string.IsNullOrEmpty(name))
                SiteDatum.DatumBlock = name;
        }

        private void PickPointBlock(object sender, EventArgs e)
        {
            if (SiteDatum == null)
                return;

            string name = PickBlock(SiteDatum.PointBlockProperty.FriendlyName);

            if (!string.IsNullOrEmpty(name))
                SiteDatum.PointBlock = name;
        }

        /// <summary>
        /// Presents an entity selection prompt to the user.
        /// </summary>
        /// <returns>The block name, or null if the pick failed or was cancelled.</returns>
        /// <param name="friendlyName">The friendly name of the block (e.g. "Datum Block"),
        /// for AutoCAD prompts and messages.</param>
        public string PickBlock(string friendlyName)
        {
            // The using block disposes the input helper on every exit, including the returns
            // inside try.
            using (new AcadEditorInput(this))
            {
                try
                {
                    // Obtain an editor object for the active drawing
                    var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

                    Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

                    Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;

                    string message = System.Environment.NewLine + string.Format(
                        StringsCta.Select0, friendlyName) + ": ";
                    
                    // The prompt text begins on a new line and ends with ": ".
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions opts =
                        new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(message);

                    // Prompt if they select something invalid
                    opts.SetRejectMessage(StringsCta.SelectedEntityIsNotABlock);

                    // Only allow block references
                    opts.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.BlockReference), false);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult res =
                        ed.GetEntity(opts);

                    // Any status other than OK, such as Cancel or an empty response, returns null
                    // without an error.
                    if (res.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return null;

                    // Get the block name
                    return Dravidor.AutoCAD.AcadBlockTools.GetBlockName(res.ObjectId);
                }
                catch (Exception ex)
                {
                    // Errors are shown to the user and the method then returns null, like a
                    // cancelled pick.
                    Dravidor.Windows.FormMessage.ShowError(ex);
                }

                return null;
            }
        }

        #endregion

        #region Controls

        private System.Windows.Forms.LblLabel lblName;
        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.LblLabel lblNumber;
        private System.Windows.Forms.TxtTextBox txtNumber;
        private System.Windows.Forms.LblLabel lblNumberPadding;
        private System.Windows.Forms.TxtTextBox txtNumberPadding;
        private System.Windows.Forms.LblLabel lblDatumBlock;
        private System.Windows.Forms.CboComboBox cboDatumBlock;
        private System.Windows.Forms.LblLabel lblPointBlock;
        private System.Windows.Forms.CboComboBox cboPointBlock;
        private System.Windows.Forms.LblLabel lblLayer;
        private System.Windows.Forms.CboComboBox cboLayer;
        private System.Windows.Forms.TxtTextBox txtComments;
        private System.Windows.Forms.LblLabel lblComments;
        private System.Windows.Forms.BtnLightweight btnPickDatumBlock;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.BtnLightweight btnPickPointBlock;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created in InitializeComponent, so it is null if that never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.txtNumber = new System.Windows.Forms.TxtTextBox();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.lblDatumBlock = new System.Windows.Forms.LblLabel();
            this.cboDatumBlock = new System.Windows.Forms.CboComboBox();
            this.lblPointBlock = new System.Windows.Forms.LblLabel();
            this.cboPointBlock = new System.Windows.Forms.CboComboBox();
            this.txtComments = new System.Windows.Forms.TxtTextBox();
            this.lblComments = new System.Windows.Forms.LblLabel();
            this.btnPickDatumBlock = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnPickPointBlock = new System.Windows.Forms.BtnLightweight();
            this.txtNumberPadding = new System.Windows.Forms.TxtTextBox();
            this.lblLayer = new System.Windows.Forms.LblLabel();
            this.cboLayer = new System.Windows.Forms.CboComboBox();
            this.lblNumberPadding = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.SiteDatum);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 246);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtNumberPadding);
            this.pnlMain.Controls.Add(this.lblNumberPadding);
            this.pnlMain.Controls.Add(this.lblLayer);
            this.pnlMain.Controls.Add(this.cboLayer);
            this.pnlMain.Controls.Add(this.btnPickPointBlock);
            this.pnlMain.Controls.Add(this.btnPickDatumBlock);
            this.pnlMain.Controls.Add(this.txtComments);
            this.pnlMain.Controls.Add(this.lblComments);
            this.pnlMain.Controls.Add(this.lblPointBlock);
            this.pnlMain.Controls.Add(this.cboPointBlock);
            this.pnlMain.Controls.Add(this.lblDatumBlock);
            this.pnlMain.Controls.Add(this.cboDatumBlock);
            this.pnlMain.Controls.Add(this.txtNumber);
            this.pnlMain.Controls.Add(this.lblNumber);
            this.pnlMain.Controls.Add(this.txtName);
            this.pnlMain.Controls.Add(this.lblName);
            this.pnlMain.Size = new System.Drawing.Size(624, 246);
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(150, 12);
            this.txtName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(400, 23);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtNumber
            // 
            this.txtNumber.Editable = true;
            this.txtNumber.Location = new System.Drawing.Point(150, 41);
            this.txtNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(230, 23);
            this.txtNumber.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtNumber, "Enter the site point number prefix");
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(9, 44);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(87, 15);
            this.lblNumber.TabIndex = 2;
            this.lblNumber.Text = "Number prefix:";
            // 
            // lblDatumBlock
            // 
            this.lblDatumBlock.AutoSize = true;
            this.lblDatumBlock.Location = new System.Drawing.Point(9, 102);
            this.lblDatumBlock.Name = "lblDatumBlock";
            this.lblDatumBlock.Size = new System.Drawing.Size(78, 15);
            this.lblDatumBlock.TabIndex = 4;
            this.lblDatumBlock.Text = "Datum block:";
            // 
            // cboDatumBlock
            // 
            this.cboDatumBlock.FormattingEnabled = true;
            this.ewiProvider.SetIconPadding(this.cboDatumBlock, 23);
            this.cboDatumBlock.Location = new System.Drawing.Point(150, 99);
            this.cboDatumBlock.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboDatumBlock.Name = "cboDatumBlock";
            this.cboDatumBlock.Size = new System.Drawing.Size(230, 23);
            this.cboDatumBlock.TabIndex = 5;
            // 
            // lblPointBlock
            // 
            this.lblPointBlock.AutoSize = true;
            this.lblPointBlock.Location = new System.Drawing.Point(9, 131);
            this.lblPointBlock.Name = "lblPointBlock";
            this.lblPointBlock.Size = new System.Drawing.Size(70, 15);
            this.lblPointBlock.TabIndex = 7;
            this.lblPointBlock.Text = "Point block:";
            // 
            // cboPointBlock
            // 
            this.cboPointBlock.FormattingEnabled = true;
            this.ewiProvider.SetIconPadding(this.cboPointBlock, 23);
            this.cboPointBlock.Location = new System.Drawing.Point(150, 128);
            this.cboPointBlock.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboPointBlock.Name = "cboPointBlock";
            this.cboPointBlock.Size = new System.Drawing.Size(230, 23);
            this.cboPointBlock.TabIndex = 8;
            // 
            // txtComments
            // 
            this.txtComments.Editable = true;
            this.txtComments.Location = new System.Drawing.Point(150, 186);
            this.txtComments.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(400, 23);
            this.txtComments.TabIndex = 13;
            // 
            // lblComments
            // 
            this.lblComments.AutoSize = true;
            this.lblComments.Location = new System.Drawing.Point(9, 189);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(124, 15);
            this.lblComments.TabIndex = 12;
            this.lblComments.Text = "Comments (optional):";
            // 
            // btnPickDatumBlock
            // 
            this.btnPickDatumBlock.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.AngleLeft16;
            this.btnPickDatumBlock.IsLightweight = true;
            this.btnPickDatumBlock.Location = new System.Drawing.Point(380, 99);
            this.btnPickDatumBlock.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnPickDatumBlock.Name = "btnPickDatumBlock";
            this.btnPickDatumBlock.Size = new System.Drawing.Size(23, 23);
            this.btnPickDatumBlock.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnPickDatumBlock, "Pick datum block...");
            this.btnPickDatumBlock.Click += new System.EventHandler(this.PickDatumBlock);
            // 
            // btnPickPointBlock
            // 
            this.btnPickPointBlock.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.AngleLeft16;
            this.btnPickPointBlock.IsLightweight = true;
            this.btnPickPointBlock.Location = new System.Drawing.Point(380, 128);
            this.btnPickPointBlock.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnPickPointBlock.Name = "btnPickPointBlock";
            this.btnPickPointBlock.Size = new System.Drawing.Size(23, 23);
            this.btnPickPointBlock.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnPickPointBlock, "Pick point block...");
            this.btnPickPointBlock.Click += new System.EventHandler(this.PickPointBlock);
            // 
            // txtNumberPadding
            // 
            this.txtNumberPadding.Editable = true;
            this.txtNumberPadding.Location = new System.Drawing.Point(150, 70);
            this.txtNumberPadding.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNumberPadding.Name = "txtNumberPadding";
            this.txtNumberPadding.Size = new System.Drawing.Size(230, 23);
            this.txtNumberPadding.TabIndex = 15;
            this.toolTip.SetToolTip(this.txtNumberPadding, "Enter the site point number prefix");
            // 
            // lblLayer
            // 
            this.lblLayer.AutoSize = true;
            this.lblLayer.Location = new System.Drawing.Point(9, 160);
            this.lblLayer.Name = "lblLayer";
            this.lblLayer.Size = new System.Drawing.Size(38, 15);
            this.lblLayer.TabIndex = 10;
            this.lblLayer.Text = "Layer:";
            // 
            // cboLayer
            // 
            this.cboLayer.FormattingEnabled = true;
            this.cboLayer.Location = new System.Drawing.Point(150, 157);
            this.cboLayer.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboLayer.Name = "cboLayer";
            this.cboLayer.Size = new System.Drawing.Size(230, 23);
            this.cboLayer.TabIndex = 11;
            // 
            // lblNumberPadding
            // 
            this.lblNumberPadding.AutoSize = true;
            this.lblNumberPadding.Location = new System.Drawing.Point(9, 73);
            this.lblNumberPadding.Name = "lblNumberPadding";
            this.lblNumberPadding.Size = new System.Drawing.Size(101, 15);
            this.lblNumberPadding.TabIndex = 14;
            this.lblNumberPadding.Text = "Number padding:";
            // 
            // FormSiteDatumEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 281);
            this.Name = "FormSiteDatumEdit";
            this.Text = "Edit Site Datum";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
