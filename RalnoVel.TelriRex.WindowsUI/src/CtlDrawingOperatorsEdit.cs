/*
 * Edits the operator roles of one bound object through a WinForms user control: a name, a code, a
 * date, a certification and a signature file path for each of seven roles. The host calls
 * SetBindingSource once to bind every field, choose whether the drawn-by block and the copy
 * buttons appear, and set error-icon padding. It then awaits LoadOperatorListAsync to fill the
 * seven name combos and may call SetOperatorAliases to rename the headings. The binding source
 * passed in is kept in bindObject and read again at each browse click, where a shared handler
 * takes the role from the button's Tag, shows one shared open-file dialog and writes the chosen
 * path to the bound object through IDrawingOperators.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Office;
using Dravidor.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edits the seven operator roles of the object bound through SetBindingSource. Each role has a
    /// name combo, a code, a date, a certification and a signature file path. Drawn-by can be
    /// hidden, and copy buttons can be shown to push single values to other selected items.
    /// </summary>
    public class CtlDrawingOperatorsEdit : UserControlBase
    {
        /// <summary>
        /// Null until LoadOperatorListAsync succeeds. It also stays at its last value if a later
        /// load fails.
        /// </summary>
        public OperatorList OperatorList { get; private set; }

        /// <summary>
        /// InitializeComponent passes this container to the seven BindingSources and the tooltip
        /// when it creates them, so disposing it in Dispose releases those components too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CtlDrawingOperatorsEdit()
        {
            // Must run before anything else here, because every control field is null until this
            // call creates it.
            InitializeComponent();

            // The Tag of each browse button tells the shared click handler which role's signature
            // to edit.
            btnBrowseDrawnSignature.Tag = DrawingOperator.Drawn;
            btnBrowseCheckedSignature.Tag = DrawingOperator.Checked;
            btnBrowseApprovedSignature.Tag = DrawingOperator.Approved;
            btnBrowseDesignedSignature.Tag = DrawingOperator.Designed;
            btnBrowseVerifiedSignature.Tag = DrawingOperator.Verified;
            btnBrowseDirectedSignature.Tag = DrawingOperator.Directed;
            btnBrowseAuthorisedSignature.Tag = DrawingOperator.Authorised;
        }

        /// <summary>
        /// Call once, after construction and before use. It binds every field to bindingSource and
        /// records it as the source for signature browsing. showDrawnBy false hides the drawn-by
        /// panel and leaves its fields unbound. showCopyButtons reveals the copy buttons, sets
        /// their tooltips and widens the error-icon padding to match.
        /// </summary>
        public void SetBindingSource(BindingSource bindingSource, ErrorProvider errorProvider, bool showDrawnBy,
                                     bool showCopyButtons)
        {
            // Captured first because the padding for each signature box has to clear both the copy
            // and the browse button beside it. With the designer sizes that is 23 + 23 = 46
            // pixels.
            var contentWidth = btnCopyDrawnBy.Width + btnBrowseDrawnSignature.Width;

            // The DrawingOperators property reads this again on each browse click, so it has to be
            // set before any browse button is used.
            this.bindObject = bindingSource;

            // With showDrawnBy true the drawn fields bind like the other roles, and the minimum
            // size stays at the designer's 1049 pixels.
            if (showDrawnBy)
            {
                cboDrawnBy.Bind(bindingSource, Drawing.DrawnByProperty);
                txtDrawnBy.Bind(bindingSource, Drawing.DrawnByProperty);
                ctlDrawnDate.Bind(bindingSource, Drawing.DrawnDateProperty);
                txtDrawnCertification.Bind(bindingSource, Drawing.DrawnCertificationProperty);
                txtDrawnSignature.Bind(bindingSource, Drawing.DrawnSignatureProperty);
            }
            else
            {
                // The drawn-by panel is docked at the top, so hiding it frees its height. With the
                // designer sizes the minimum height drops from 1049 to 1049 - 151 = 898. This runs
                // on every call with showDrawnBy false, so a second such call would shrink the
                // control again.
                this.MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - pnlDrawnBy.Height);
                // The drawn-by copy buttons and the padding set for the drawn fields further down
                // still take effect. They sit inside this hidden panel, so they never show.
                this.pnlDrawnBy.Visible = false;
            }
            cboCheckedBy.Bind(bindingSource, Drawing.CheckedByProperty);
            txtCheckedBy.Bind(bindingSource, Drawing.CheckedByProperty);
            chkCheckedDate.Bind(bindingSource, Drawing.HasCheckedDateProperty);
            // Checked and later roles have an optional date. The picker takes the Has flag as well
            // as the date, while the checkbox edits only the flag. The drawn date has no flag and
            // is bound alone.
            ctlCheckedDate.Bind(bindingSource, Drawing.HasCheckedDateProperty, Drawing.CheckedDateProperty);
            txtCheckedCertification.Bind(bindingSource, Drawing.CheckedCertificationProperty);
            txtCheckedSignature.Bind(bindingSource, Drawing.CheckedSignatureProperty);

            // The approved, designed, verified, directed and authorised roles repeat the
            // checked-by bindings exactly, each naming its own Drawing properties.
            cboApprovedBy.Bind(bindingSource, Drawing.ApprovedByProperty);
            txtApprovedBy.Bind(bindingSource, Drawing.ApprovedByProperty);
            chkApprovedDate.Bind(bindingSource, Drawing.HasApprovedDateProperty);
            ctlApprovedDate.Bind(bindingSource, Drawing.HasApprovedDateProperty, Drawing.ApprovedDateProperty);
            txtApprovedCertification.Bind(bindingSource, Drawing.ApprovedCertificationProperty);
            txtApprovedSignature.Bind(bindingSource, Drawing.ApprovedSignatureProperty);

            cboDesignedBy.Bind(bindingSource, Drawing.DesignedByProperty);
            txtDesignedBy.Bind(bindingSource, Drawing.DesignedByProperty);
            chkDesignedDate.Bind(bindingSource, Drawing.HasDesignedDateProperty);
            ctlDesignedDate.Bind(bindingSource, Drawing.HasDesignedDateProperty, Drawing.DesignedDateProperty);
            txtDesignedCertification.Bind(bindingSource, Drawing.DesignedCertificationProperty);
            txtDesignedSignature.Bind(bindingSource, Drawing.DesignedSignatureProperty);

            cboVerifiedBy.Bind(bindingSource, Drawing.VerifiedByProperty);
            txtVerifiedBy.Bind(bindingSource, Drawing.VerifiedByProperty);
            chkVerifiedDate.Bind(bindingSource, Drawing.HasVerifiedDateProperty);
            ctlVerifiedDate.Bind(bindingSource, Drawing.HasVerifiedDateProperty, Drawing.VerifiedDateProperty);
            txtVerifiedCertification.Bind(bindingSource, Drawing.VerifiedCertificationProperty);
            txtVerifiedSignature.Bind(bindingSource, Drawing.VerifiedSignatureProperty);

            cboDirectedBy.Bind(bindingSource, Drawing.DirectedByProperty);
            txtDirectedBy.Bind(bindingSource, Drawing.DirectedByProperty);
            chkDirectedDate.Bind(bindingSource, Drawing.HasDirectedDateProperty);
            ctlDirectedDate.Bind(bindingSource, Drawing.HasDirectedDateProperty, Drawing.DirectedDateProperty);
            txtDirectedCertification.Bind(bindingSource, Drawing.DirectedCertificationProperty);
            txtDirectedSignature.Bind(bindingSource, Drawing.DirectedSignatureProperty);

            cboAuthorisedBy.Bind(bindingSource, Drawing.AuthorisedByProperty);
            txtAuthorisedBy.Bind(bindingSource, Drawing.AuthorisedByProperty);
            chkAuthorisedDate.Bind(bindingSource, Drawing.HasAuthorisedDateProperty);
            ctlAuthorisedDate.Bind(bindingSource, Drawing.HasAuthorisedDateProperty, Drawing.AuthorisedDateProperty);
            txtAuthorisedCertification.Bind(bindingSource, Drawing.AuthorisedCertificationProperty);
            txtAuthorisedSignature.Bind(bindingSource, Drawing.AuthorisedSignatureProperty);

            // Each combo and its code box are bound to the same property. The icon is hidden on
            // the combo so an error shows once, beside the code box.
            errorProvider.HideIcon(cboDrawnBy);
            errorProvider.HideIcon(cboCheckedBy);
            errorProvider.HideIcon(cboApprovedBy);
            errorProvider.HideIcon(cboDesignedBy);
            errorProvider.HideIcon(cboVerifiedBy);
            errorProvider.HideIcon(cboDirectedBy);
            errorProvider.HideIcon(cboAuthorisedBy);

            // The designer creates all 28 copy buttons, four per role, with Visible false, so they
            // stay hidden when showCopyButtons is false. This control attaches no Click handler to
            // any of them; they are public fields.
            if (showCopyButtons)
            {
                btnCopyDrawnBy.Visible = true;
                btnCopyDrawnDate.Visible = true;
                btnCopyDrawnCertification.Visible = true;
                btnCopyDrawnSignature.Visible = true;
                btnCopyCheckedBy.Visible = true;
                btnCopyCheckedDate.Visible = true;
                btnCopyCheckedCertification.Visible = true;
                btnCopyCheckedSignature.Visible = true;
                btnCopyApprovedBy.Visible = true;
                btnCopyApprovedDate.Visible = true;
                btnCopyApprovedCertification.Visible = true;
                btnCopyApprovedSignature.Visible = true;
                btnCopyDesignedBy.Visible = true;
                btnCopyDesignedDate.Visible = true;
                btnCopyDesignedCertification.Visible = true;
                btnCopyDesignedSignature.Visible = true;
                btnCopyVerifiedBy.Visible = true;
                btnCopyVerifiedDate.Visible = true;
                btnCopyVerifiedCertification.Visible = true;
                btnCopyVerifiedSignature.Visible = true;
                btnCopyDirectedBy.Visible = true;
                btnCopyDirectedDate.Visible = true;
                btnCopyDirectedCertification.Visible = true;
                btnCopyDirectedSignature.Visible = true;
                btnCopyAuthorisedBy.Visible = true;
                btnCopyAuthorisedDate.Visible = true;
                btnCopyAuthorisedCertification.Visible = true;
                btnCopyAuthorisedSignature.Visible = true;

                // Each tooltip's text is built from the property its button belongs to. The date
                // buttons use the date property itself, not its Has flag.
                toolTip.SetToolTip(btnCopyDrawnBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.DrawnByProperty));
                toolTip.SetToolTip(btnCopyDrawnDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.DrawnDateProperty));
                toolTip.SetToolTip(btnCopyDrawnCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.DrawnCertificationProperty));
                toolTip.SetToolTip(btnCopyDrawnSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.DrawnSignatureProperty));
                toolTip.SetToolTip(btnCopyCheckedBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.CheckedByProperty));
                toolTip.SetToolTip(btnCopyCheckedDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.CheckedDateProperty));
                toolTip.SetToolTip(btnCopyCheckedCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.CheckedCertificationProperty));
                toolTip.SetToolTip(btnCopyCheckedSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.CheckedSignatureProperty));
                toolTip.SetToolTip(btnCopyApprovedBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.ApprovedByProperty));
                toolTip.SetToolTip(btnCopyApprovedDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.ApprovedDateProperty));
                toolTip.SetToolTip(btnCopyApprovedCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.ApprovedCertificationProperty));
                toolTip.SetToolTip(btnCopyApprovedSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.ApprovedSignatureProperty));
                toolTip.SetToolTip(btnCopyDesignedBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.DesignedByProperty));
                toolTip.SetToolTip(btnCopyDesignedDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.DesignedDateProperty));
                toolTip.SetToolTip(btnCopyDesignedCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.DesignedCertificationProperty));
                toolTip.SetToolTip(btnCopyDesignedSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.DesignedSignatureProperty));
                toolTip.SetToolTip(btnCopyVerifiedBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.VerifiedByProperty));
                toolTip.SetToolTip(btnCopyVerifiedDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.VerifiedDateProperty));
                toolTip.SetToolTip(btnCopyVerifiedCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.VerifiedCertificationProperty));
                toolTip.SetToolTip(btnCopyVerifiedSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.VerifiedSignatureProperty));
                toolTip.SetToolTip(btnCopyDirectedBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.DirectedByProperty));
                toolTip.SetToolTip(btnCopyDirectedDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.DirectedDateProperty));
                toolTip.SetToolTip(btnCopyDirectedCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.DirectedCertificationProperty));
                toolTip.SetToolTip(btnCopyDirectedSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.DirectedSignatureProperty));
                toolTip.SetToolTip(btnCopyAuthorisedBy, CtUIHelper.FormatCopyToSelectedItems(Drawing.AuthorisedByProperty));
                toolTip.SetToolTip(btnCopyAuthorisedDate, CtUIHelper.FormatCopyToSelectedItems(Drawing.AuthorisedDateProperty));
                toolTip.SetToolTip(btnCopyAuthorisedCertification, CtUIHelper.FormatCopyToSelectedItems(Drawing.AuthorisedCertificationProperty));
                toolTip.SetToolTip(btnCopyAuthorisedSignature, CtUIHelper.FormatCopyToSelectedItems(Drawing.AuthorisedSignatureProperty));

                // The copy buttons sit right of their field, so the error icon is padded past
                // them. All copy buttons are 23 wide, which is why one button's width serves every
                // row.
                errorProvider.SetIconPadding(txtDrawnBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlDrawnDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtDrawnCertification, btnCopyDrawnBy.Width);
                // Signature rows carry both a browse and a copy button, so they take the combined
                // width.
                errorProvider.SetIconPadding(txtDrawnSignature, contentWidth);
                // The name combos get no padding because their icons were hidden above. Only the
                // code box beside each combo has to clear the copy button.
                errorProvider.SetIconPadding(txtCheckedBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlCheckedDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtCheckedCertification, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtCheckedSignature, contentWidth);
                errorProvider.SetIconPadding(txtApprovedBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlApprovedDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtApprovedCertification, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtApprovedSignature, contentWidth);
                errorProvider.SetIconPadding(txtDesignedBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlDesignedDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtDesignedCertification, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtDesignedSignature, contentWidth);
                errorProvider.SetIconPadding(txtVerifiedBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlVerifiedDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtVerifiedCertification, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtVerifiedSignature, contentWidth);
                errorProvider.SetIconPadding(txtDirectedBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlDirectedDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtDirectedCertification, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtDirectedSignature, contentWidth);
                errorProvider.SetIconPadding(txtAuthorisedBy, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(ctlAuthorisedDate, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtAuthorisedCertification, btnCopyDrawnBy.Width);
                errorProvider.SetIconPadding(txtAuthorisedSignature, contentWidth);
            }
            else
            {
                // Without copy buttons only the browse button stands beside the signature box.
                // Other fields need no padding.
                errorProvider.SetIconPadding(txtDrawnSignature, btnBrowseDrawnSignature.Width);
                // Every browse button is 23 pixels wide, so the drawn button's width serves all
                // seven rows. Its width can still be read when the drawn panel is hidden.
                errorProvider.SetIconPadding(txtCheckedSignature, btnBrowseDrawnSignature.Width);
                errorProvider.SetIconPadding(txtApprovedSignature, btnBrowseDrawnSignature.Width);
                errorProvider.SetIconPadding(txtDesignedSignature, btnBrowseDrawnSignature.Width);
                errorProvider.SetIconPadding(txtVerifiedSignature, btnBrowseDrawnSignature.Width);
                errorProvider.SetIconPadding(txtDirectedSignature, btnBrowseDrawnSignature.Width);
                errorProvider.SetIconPadding(txtAuthorisedSignature, btnBrowseDrawnSignature.Width);
            }
        }

        /// <summary>
        /// Loads the operator list and feeds a separate copy to each name combo. Errors are
        /// reported to the user rather than thrown, and the current OperatorList is returned either
        /// way.
        /// </summary>
        public async Task<OperatorList> LoadOperatorListAsync()
        {
            // The try covers the clones as well as the fetch. An exception from one Clone is
            // reported as a load failure, and the combos assigned before it keep their new lists
            // while the later ones do not get theirs.
            try
            {
                OperatorList = await OperatorList.GetListAsync(false,false);

                // Each combo gets its own copy of the list so that the seven lists are separate
                // objects. Changes to one role's list then do not reach the others.
                this.bindDrawnBy.DataSource = OperatorList.Clone();
                // As with bindDrawnBy above, setting DataSource replaces the OperatorInfo type the
                // designer assigned. That type supplied only the columns the combos use,
                // SurnameFirstName shown and DisplayName as value, and no rows. bindDrawnBy is
                // filled even when the drawn panel is hidden.
                this.bindCheckedBy.DataSource = OperatorList.Clone();
                this.bindApprovedBy.DataSource = OperatorList.Clone();
                this.bindDesignedBy.DataSource = OperatorList.Clone();
                this.bindVerifiedBy.DataSource = OperatorList.Clone();
                this.bindDirectedBy.DataSource = OperatorList.Clone();
                this.bindAuthorisedBy.DataSource = OperatorList.Clone(); 
            }
            catch (Exception ex)
            {
                // On failure OperatorList keeps its earlier value, which is null on a first load.
                // That value is returned, and the combos keep whatever data source they had.
                UIHelper.ShowLoadFailedMessage(StringsBiz.OperatorList, ex);
            }
            // The catch does not rethrow, so the returned task never faults because of the fetch.
            // A caller learns of a failure only from a null or unchanged result.
            return OperatorList;
        }

        /// <summary>
        /// Null when nothing is bound or the bound object is not IDrawingOperators, so every caller
        /// must check.
        /// </summary>
        private IDrawingOperators DrawingOperators
        {
            // This reads DataSource, not Current, so it yields an object only when the binding
            // source's DataSource is the edited object itself. A list set as DataSource gives
            // null, and so does any object that lacks IDrawingOperators.
            get { return bindObject.DataSource as IDrawingOperators; }
        }

        /// <summary>
        /// Shared click handler for the seven browse buttons.
        /// </summary>
        protected void BrowseOperatorSignatureFile(object sender, EventArgs e)
        {
            // The constructor stores a DrawingOperator in the Tag of each browse button. Any
            // control wired to this handler needs such a Tag, or the cast throws.
            var drawingOperator = (DrawingOperator)((Control)sender).Tag;

            // The role-typed overload below does the work, so the mapping from role to signature
            // property stays in one place. This wrapper only pulls the role out of the Tag.
            BrowseOperatorSignatureFile(drawingOperator);
        }

        /// <summary>
        /// Opens a file dialog starting at the role's current signature file, if that can be
        /// located. It stores the chosen path back on the bound object. Nothing happens if no
        /// suitable object is bound.
        /// </summary>
        private void BrowseOperatorSignatureFile(DrawingOperator drawingOperator)
        {

            // Read once into a local, so both switches, the one before the dialog and the one
            // after it, work on the same object.
            var drawingOperators = DrawingOperators;

            // Returning here also means no dialog opens at all when nothing suitable is bound.
            if (drawingOperators == null) return;

            // Stays empty for a role value none of the cases match.
            var signature = string.Empty;

            // The current path is read only to seed the dialog. Once the user picks a file it is
            // replaced, not combined.
            switch (drawingOperator)
            {
                case DrawingOperator.Drawn:
                    // The drawn signature exists only on IDrawingOperatorsWithDrawn. This cast
                    // throws if the bound object implements just IDrawingOperators.
                    signature = ((IDrawingOperatorsWithDrawn)drawingOperators).DrawnSignature;
                    break;
                case DrawingOperator.Checked:
                    signature = drawingOperators.CheckedSignature;
                    break;
                case DrawingOperator.Approved:
                    signature = drawingOperators.ApprovedSignature;
                    break;
                case DrawingOperator.Designed:
                    signature = drawingOperators.DesignedSignature;
                    break;
                case DrawingOperator.Verified:
                    signature = drawingOperators.VerifiedSignature;
                    break;
                case DrawingOperator.Directed:
                    signature = drawingOperators.DirectedSignature;
                    break;
                case DrawingOperator.Authorised:
                    signature = drawingOperators.AuthorisedSignature;
                    break;
            }


            try
            {
                // Path and file checks can throw on a malformed stored path. The catch only logs,
                // so the dialog still opens with whatever folder and file name it last had.
                var directory = Path.GetDirectoryName(signature);
                // Example: a stored path C:\Sig\ab.png that exists opens the dialog in C:\Sig with
                // ab.png already selected.
                if (File.Exists(signature))
                {
                    dlgOpen.InitialDirectory = directory;
                    dlgOpen.FileName = Path.GetFileName(signature);
                }
                else
                {
                    // The folder is used only if it still exists, so a stale path does not steer
                    // the dialog. The file name is cleared so the previous pick is not offered
                    // again.
                    if (Directory.Exists(directory)) dlgOpen.InitialDirectory = directory;
                    dlgOpen.FileName = String.Empty;
                }
                // The second filter entry lets any file be picked, so the stored path is not
                // limited to the listed image types.
                dlgOpen.Filter = "Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct|All files (*.*)|*.*";

            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            // Cancelling leaves the stored signature unchanged.
            if (!(dlgOpen.ShowDialog(this) == DialogResult.OK)) return;

            // The chosen path is written as is to the matching property. The MaxLength of 50 on
            // the text box limits only typing, not this assignment.
            signature = dlgOpen.FileName;

            // Mirrors the read switch above. The value goes to the bound object, not to the text
            // box, and the text box shows it only through its binding.
            switch (drawingOperator)
            {
                case DrawingOperator.Drawn:
                    ((IDrawingOperatorsWithDrawn)drawingOperators).DrawnSignature = signature;
                    break;
                case DrawingOperator.Checked:
                    drawingOperators.CheckedSignature = signature;
                    break;
                case DrawingOperator.Approved:
                    drawingOperators.ApprovedSignature = signature;
                    break;
                case DrawingOperator.Designed:
                    drawingOperators.DesignedSignature = signature;
                    break;
                case DrawingOperator.Verified:
                    drawingOperators.VerifiedSignature = signature;
                    break;
                case DrawingOperator.Directed:
                    drawingOperators.DirectedSignature = signature;
                    break;
                case DrawingOperator.Authorised:
                    drawingOperators.AuthorisedSignature = signature;
                    break;
            }

        }

        /// <summary>
        /// Replaces the role headings with the project's own names for the roles. project must not
        /// be null.
        /// </summary>
        public void SetOperatorAliases(Project project)
        {
            // Each heading label is AutoSize, so its width follows the alias. The drawn heading is
            // set even when the drawn panel is hidden, where the change has no visible effect. A
            // null alias leaves the heading empty, because a Control turns null Text into an empty
            // string.
            lblDrawnBy.Text = project.DrawnByAlias;
            lblCheckedBy.Text = project.CheckedByAlias;
            lblApprovedBy.Text = project.ApprovedByAlias;
            lblDesignedBy.Text = project.DesignedByAlias;
            lblVerifiedBy.Text = project.VerifiedByAlias;
            lblDirectedBy.Text = project.DirectedByAlias;
            lblAuthorisedBy.Text = project.AuthorisedByAlias;
        }

        /// <summary>
        /// Child controls sit in Controls and are released by base.Dispose. components holds only
        /// the non-visual parts created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing false means the call came from a finalizer, where other managed objects
            // must not be touched, so components is left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDrawnBy = new System.Windows.Forms.Panel();
            this.btnCopyDrawnSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDrawnCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDrawnDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDrawnBy = new System.Windows.Forms.BtnLightweight();
            this.cboDrawnBy = new System.Windows.Forms.CboComboBox();
            this.bindDrawnBy = new System.Windows.Forms.BindingSource(this.components);
            this.btnBrowseDrawnSignature = new System.Windows.Forms.BtnLightweight();
            this.txtDrawnSignature = new System.Windows.Forms.TxtTextBox();
            this.lblDrawnSignature = new System.Windows.Forms.LblLabel();
            this.txtDrawnCertification = new System.Windows.Forms.TxtTextBox();
            this.ctlDrawnDate = new System.Windows.Forms.CtlDateTimePicker();
            this.lblDrawnBy = new System.Windows.Forms.LblHeadingMed();
            this.txtDrawnBy = new System.Windows.Forms.TxtCue();
            this.lblDrawnDate = new System.Windows.Forms.LblLabel();
            this.lblDrawnCertification = new System.Windows.Forms.LblLabel();
            this.lblDrawnByName = new System.Windows.Forms.LblLabel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCopyAuthorisedSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyAuthorisedCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyAuthorisedDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyAuthorisedBy = new System.Windows.Forms.BtnLightweight();
            this.ctlAuthorisedDate = new System.Windows.Forms.CtlDateTimePicker();
            this.btnBrowseAuthorisedSignature = new System.Windows.Forms.BtnLightweight();
            this.txtAuthorisedSignature = new System.Windows.Forms.TxtTextBox();
            this.lblAuthorisedSignature = new System.Windows.Forms.LblLabel();
            this.txtAuthorisedCertification = new System.Windows.Forms.TxtTextBox();
            this.lblAuthorisedCertification = new System.Windows.Forms.LblLabel();
            this.chkAuthorisedDate = new System.Windows.Forms.ChkCheckBox();
            this.txtAuthorisedBy = new System.Windows.Forms.TxtCue();
            this.lblAuthorisedBy = new System.Windows.Forms.LblHeadingMed();
            this.cboAuthorisedBy = new System.Windows.Forms.CboComboBox();
            this.bindAuthorisedBy = new System.Windows.Forms.BindingSource(this.components);
            this.lblAuthorisedByName = new System.Windows.Forms.LblLabel();
            this.btnCopyDirectedSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDirectedCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDirectedDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDirectedBy = new System.Windows.Forms.BtnLightweight();
            this.btnCopyVerifiedSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyVerifiedCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyVerifiedDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyVerifiedBy = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDesignedSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDesignedCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDesignedDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyDesignedBy = new System.Windows.Forms.BtnLightweight();
            this.btnCopyApprovedSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyApprovedCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyApprovedDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyApprovedBy = new System.Windows.Forms.BtnLightweight();
            this.btnCopyCheckedSignature = new System.Windows.Forms.BtnLightweight();
            this.btnCopyCheckedCertification = new System.Windows.Forms.BtnLightweight();
            this.btnCopyCheckedDate = new System.Windows.Forms.BtnLightweight();
            this.btnCopyCheckedBy = new System.Windows.Forms.BtnLightweight();
            this.ctlDirectedDate = new System.Windows.Forms.CtlDateTimePicker();
            this.ctlVerifiedDate = new System.Windows.Forms.CtlDateTimePicker();
            this.ctlDesignedDate = new System.Windows.Forms.CtlDateTimePicker();
            this.ctlApprovedDate = new System.Windows.Forms.CtlDateTimePicker();
            this.btnBrowseDirectedSignature = new System.Windows.Forms.BtnLightweight();
            this.txtDirectedSignature = new System.Windows.Forms.TxtTextBox();
            this.lblDirectedSignature = new System.Windows.Forms.LblLabel();
            this.txtDirectedCertification = new System.Windows.Forms.TxtTextBox();
            this.lblDirectedCertification = new System.Windows.Forms.LblLabel();
            this.chkDirectedDate = new System.Windows.Forms.ChkCheckBox();
            this.txtDirectedBy = new System.Windows.Forms.TxtCue();
            this.lblDirectedBy = new System.Windows.Forms.LblHeadingMed();
            this.cboDirectedBy = new System.Windows.Forms.CboComboBox();
            this.bindDirectedBy = new System.Windows.Forms.BindingSource(this.components);
            this.lblDirectedByName = new System.Windows.Forms.LblLabel();
            this.btnBrowseVerifiedSignature = new System.Windows.Forms.BtnLightweight();
            this.txtVerifiedSignature = new System.Windows.Forms.TxtTextBox();
            this.lblVerifiedSignature = new System.Windows.Forms.LblLabel();
            this.txtVerifiedCertification = new System.Windows.Forms.TxtTextBox();
            this.lblVerifiedCertification = new System.Windows.Forms.LblLabel();
            this.chkVerifiedDate = new System.Windows.Forms.ChkCheckBox();
            this.txtVerifiedBy = new System.Windows.Forms.TxtCue();
            this.lblVerifiedBy = new System.Windows.Forms.LblHeadingMed();
            this.cboVerifiedBy = new System.Windows.Forms.CboComboBox();
            this.bindVerifiedBy = new System.Windows.Forms.BindingSource(this.components);
            this.lblVerifiedByName = new System.Windows.Forms.LblLabel();
            this.btnBrowseDesignedSignature = new System.Windows.Forms.BtnLightweight();
            this.txtDesignedSignature = new System.Windows.Forms.TxtTextBox();
            this.lblDesignedSignature = new System.Windows.Forms.LblLabel();
            this.txtDesignedCertification = new System.Windows.Forms.TxtTextBox();
            this.lblDesignedCertification = new System.Windows.Forms.LblLabel();
            this.chkDesignedDate = new System.Windows.Forms.ChkCheckBox();
            this.txtDesignedBy = new System.Windows.Forms.TxtCue();
            this.lblDesignedBy = new System.Windows.Forms.LblHeadingMed();
            this.cboDesignedBy = new System.Windows.Forms.CboComboBox();
            this.bindDesignedBy = new System.Windows.Forms.BindingSource(this.components);
            this.lblDesignedByName = new System.Windows.Forms.LblLabel();
            this.btnBrowseApprovedSignature = new System.Windows.Forms.BtnLightweight();
            this.txtApprovedSignature = new System.Windows.Forms.TxtTextBox();
            this.lblApprovedSignature = new System.Windows.Forms.LblLabel();
            this.txtApprovedCertification = new System.Windows.Forms.TxtTextBox();
            this.lblApprovedCertification = new System.Windows.Forms.LblLabel();
            this.chkApprovedDate = new System.Windows.Forms.ChkCheckBox();
            this.txtApprovedBy = new System.Windows.Forms.TxtCue();
            this.lblApprovedBy = new System.Windows.Forms.LblHeadingMed();
            this.cboApprovedBy = new System.Windows.Forms.CboComboBox();
            this.bindApprovedBy = new System.Windows.Forms.BindingSource(this.components);
            this.lblApprovedByName = new System.Windows.Forms.LblLabel();
            this.btnBrowseCheckedSignature = new System.Windows.Forms.BtnLightweight();
            this.txtCheckedSignature = new System.Windows.Forms.TxtTextBox();
            this.lblCheckedSignature = new System.Windows.Forms.LblLabel();
            this.txtCheckedCertification = new System.Windows.Forms.TxtTextBox();
            this.lblCheckedCertification = new System.Windows.Forms.LblLabel();
            this.chkCheckedDate = new System.Windows.Forms.ChkCheckBox();
            this.ctlCheckedDate = new System.Windows.Forms.CtlDateTimePicker();
            this.txtCheckedBy = new System.Windows.Forms.TxtCue();
            this.lblCheckedBy = new System.Windows.Forms.LblHeadingMed();
            this.cboCheckedBy = new System.Windows.Forms.CboComboBox();
            this.bindCheckedBy = new System.Windows.Forms.BindingSource(this.components);
            this.lblCheckedByName = new System.Windows.Forms.LblLabel();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDrawnBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawnBy)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindAuthorisedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDirectedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindVerifiedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDesignedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindApprovedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindCheckedBy)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDrawnBy
            // 
            this.pnlDrawnBy.Controls.Add(this.btnCopyDrawnSignature);
            this.pnlDrawnBy.Controls.Add(this.btnCopyDrawnCertification);
            this.pnlDrawnBy.Controls.Add(this.btnCopyDrawnDate);
            this.pnlDrawnBy.Controls.Add(this.btnCopyDrawnBy);
            this.pnlDrawnBy.Controls.Add(this.cboDrawnBy);
            this.pnlDrawnBy.Controls.Add(this.btnBrowseDrawnSignature);
            this.pnlDrawnBy.Controls.Add(this.txtDrawnSignature);
            this.pnlDrawnBy.Controls.Add(this.lblDrawnSignature);
            this.pnlDrawnBy.Controls.Add(this.txtDrawnCertification);
            this.pnlDrawnBy.Controls.Add(this.ctlDrawnDate);
            this.pnlDrawnBy.Controls.Add(this.lblDrawnBy);
            this.pnlDrawnBy.Controls.Add(this.txtDrawnBy);
            this.pnlDrawnBy.Controls.Add(this.lblDrawnDate);
            this.pnlDrawnBy.Controls.Add(this.lblDrawnCertification);
            this.pnlDrawnBy.Controls.Add(this.lblDrawnByName);
            this.pnlDrawnBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDrawnBy.Location = new System.Drawing.Point(0, 0);
            this.pnlDrawnBy.Name = "pnlDrawnBy";
            this.pnlDrawnBy.Size = new System.Drawing.Size(615, 151);
            this.pnlDrawnBy.TabIndex = 0;
            // 
            // btnCopyDrawnSignature
            // 
            this.btnCopyDrawnSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDrawnSignature.IsLightweight = true;
            this.btnCopyDrawnSignature.Location = new System.Drawing.Point(573, 116);
            this.btnCopyDrawnSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDrawnSignature.Name = "btnCopyDrawnSignature";
            this.btnCopyDrawnSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDrawnSignature.TabIndex = 14;
            this.btnCopyDrawnSignature.TabStop = false;
            this.btnCopyDrawnSignature.UseVisualStyleBackColor = true;
            this.btnCopyDrawnSignature.Visible = false;
            // 
            // btnCopyDrawnCertification
            // 
            this.btnCopyDrawnCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDrawnCertification.IsLightweight = true;
            this.btnCopyDrawnCertification.Location = new System.Drawing.Point(550, 87);
            this.btnCopyDrawnCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDrawnCertification.Name = "btnCopyDrawnCertification";
            this.btnCopyDrawnCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDrawnCertification.TabIndex = 10;
            this.btnCopyDrawnCertification.TabStop = false;
            this.btnCopyDrawnCertification.UseVisualStyleBackColor = true;
            this.btnCopyDrawnCertification.Visible = false;
            // 
            // btnCopyDrawnDate
            // 
            this.btnCopyDrawnDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDrawnDate.IsLightweight = true;
            this.btnCopyDrawnDate.Location = new System.Drawing.Point(380, 58);
            this.btnCopyDrawnDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDrawnDate.Name = "btnCopyDrawnDate";
            this.btnCopyDrawnDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDrawnDate.TabIndex = 7;
            this.btnCopyDrawnDate.TabStop = false;
            this.btnCopyDrawnDate.UseVisualStyleBackColor = true;
            this.btnCopyDrawnDate.Visible = false;
            // 
            // btnCopyDrawnBy
            // 
            this.btnCopyDrawnBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDrawnBy.IsLightweight = true;
            this.btnCopyDrawnBy.Location = new System.Drawing.Point(550, 29);
            this.btnCopyDrawnBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDrawnBy.Name = "btnCopyDrawnBy";
            this.btnCopyDrawnBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDrawnBy.TabIndex = 4;
            this.btnCopyDrawnBy.TabStop = false;
            this.btnCopyDrawnBy.UseVisualStyleBackColor = true;
            this.btnCopyDrawnBy.Visible = false;
            // 
            // cboDrawnBy
            // 
            this.cboDrawnBy.DataSource = this.bindDrawnBy;
            this.cboDrawnBy.DisplayMember = "SurnameFirstName";
            this.cboDrawnBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrawnBy.FormattingEnabled = true;
            this.cboDrawnBy.Location = new System.Drawing.Point(150, 29);
            this.cboDrawnBy.Name = "cboDrawnBy";
            this.cboDrawnBy.Size = new System.Drawing.Size(230, 23);
            this.cboDrawnBy.TabIndex = 2;
            this.cboDrawnBy.ValueMember = "DisplayName";
            // 
            // bindDrawnBy
            // 
            this.bindDrawnBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // btnBrowseDrawnSignature
            // 
            this.btnBrowseDrawnSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseDrawnSignature.IsLightweight = true;
            this.btnBrowseDrawnSignature.Location = new System.Drawing.Point(550, 116);
            this.btnBrowseDrawnSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseDrawnSignature.Name = "btnBrowseDrawnSignature";
            this.btnBrowseDrawnSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseDrawnSignature.TabIndex = 13;
            this.btnBrowseDrawnSignature.UseVisualStyleBackColor = true;
            this.btnBrowseDrawnSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtDrawnSignature
            // 
            this.txtDrawnSignature.Editable = true;
            this.txtDrawnSignature.Location = new System.Drawing.Point(150, 116);
            this.txtDrawnSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDrawnSignature.MaxLength = 50;
            this.txtDrawnSignature.Name = "txtDrawnSignature";
            this.txtDrawnSignature.Size = new System.Drawing.Size(400, 23);
            this.txtDrawnSignature.TabIndex = 12;
            // 
            // lblDrawnSignature
            // 
            this.lblDrawnSignature.AutoSize = true;
            this.lblDrawnSignature.Location = new System.Drawing.Point(3, 119);
            this.lblDrawnSignature.Name = "lblDrawnSignature";
            this.lblDrawnSignature.Size = new System.Drawing.Size(60, 15);
            this.lblDrawnSignature.TabIndex = 11;
            this.lblDrawnSignature.Text = "Signature:";
            // 
            // txtDrawnCertification
            // 
            this.txtDrawnCertification.Editable = true;
            this.txtDrawnCertification.Location = new System.Drawing.Point(150, 87);
            this.txtDrawnCertification.MaxLength = 50;
            this.txtDrawnCertification.Name = "txtDrawnCertification";
            this.txtDrawnCertification.Size = new System.Drawing.Size(400, 23);
            this.txtDrawnCertification.TabIndex = 9;
            // 
            // ctlDrawnDate
            // 
            this.ctlDrawnDate.Location = new System.Drawing.Point(150, 58);
            this.ctlDrawnDate.Name = "ctlDrawnDate";
            this.ctlDrawnDate.Size = new System.Drawing.Size(230, 23);
            this.ctlDrawnDate.TabIndex = 6;
            // 
            // lblDrawnBy
            // 
            this.lblDrawnBy.AutoSize = true;
            this.lblDrawnBy.Location = new System.Drawing.Point(2, 3);
            this.lblDrawnBy.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDrawnBy.Name = "lblDrawnBy";
            this.lblDrawnBy.Size = new System.Drawing.Size(77, 21);
            this.lblDrawnBy.TabIndex = 0;
            this.lblDrawnBy.Text = "Drawn by";
            // 
            // txtDrawnBy
            // 
            this.txtDrawnBy.Cue = "Code";
            this.txtDrawnBy.Editable = true;
            this.txtDrawnBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtDrawnBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtDrawnBy.Location = new System.Drawing.Point(386, 29);
            this.txtDrawnBy.MaxLength = 20;
            this.txtDrawnBy.Name = "txtDrawnBy";
            this.txtDrawnBy.Size = new System.Drawing.Size(164, 23);
            this.txtDrawnBy.TabIndex = 3;
            // 
            // lblDrawnDate
            // 
            this.lblDrawnDate.AutoSize = true;
            this.lblDrawnDate.Location = new System.Drawing.Point(3, 62);
            this.lblDrawnDate.Name = "lblDrawnDate";
            this.lblDrawnDate.Size = new System.Drawing.Size(34, 15);
            this.lblDrawnDate.TabIndex = 5;
            this.lblDrawnDate.Text = "Date:";
            // 
            // lblDrawnCertification
            // 
            this.lblDrawnCertification.AutoSize = true;
            this.lblDrawnCertification.Location = new System.Drawing.Point(3, 90);
            this.lblDrawnCertification.Name = "lblDrawnCertification";
            this.lblDrawnCertification.Size = new System.Drawing.Size(75, 15);
            this.lblDrawnCertification.TabIndex = 8;
            this.lblDrawnCertification.Text = "Certification:";
            // 
            // lblDrawnByName
            // 
            this.lblDrawnByName.AutoSize = true;
            this.lblDrawnByName.Location = new System.Drawing.Point(3, 32);
            this.lblDrawnByName.Name = "lblDrawnByName";
            this.lblDrawnByName.Size = new System.Drawing.Size(42, 15);
            this.lblDrawnByName.TabIndex = 1;
            this.lblDrawnByName.Text = "Name:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCopyAuthorisedSignature);
            this.pnlBottom.Controls.Add(this.btnCopyAuthorisedCertification);
            this.pnlBottom.Controls.Add(this.btnCopyAuthorisedDate);
            this.pnlBottom.Controls.Add(this.btnCopyAuthorisedBy);
            this.pnlBottom.Controls.Add(this.ctlAuthorisedDate);
            this.pnlBottom.Controls.Add(this.btnBrowseAuthorisedSignature);
            this.pnlBottom.Controls.Add(this.txtAuthorisedSignature);
            this.pnlBottom.Controls.Add(this.lblAuthorisedSignature);
            this.pnlBottom.Controls.Add(this.txtAuthorisedCertification);
            this.pnlBottom.Controls.Add(this.lblAuthorisedCertification);
            this.pnlBottom.Controls.Add(this.chkAuthorisedDate);
            this.pnlBottom.Controls.Add(this.txtAuthorisedBy);
            this.pnlBottom.Controls.Add(this.lblAuthorisedBy);
            this.pnlBottom.Controls.Add(this.cboAuthorisedBy);
            this.pnlBottom.Controls.Add(this.lblAuthorisedByName);
            this.pnlBottom.Controls.Add(this.btnCopyDirectedSignature);
            this.pnlBottom.Controls.Add(this.btnCopyDirectedCertification);
            this.pnlBottom.Controls.Add(this.btnCopyDirectedDate);
            this.pnlBottom.Controls.Add(this.btnCopyDirectedBy);
            this.pnlBottom.Controls.Add(this.btnCopyVerifiedSignature);
            this.pnlBottom.Controls.Add(this.btnCopyVerifiedCertification);
            this.pnlBottom.Controls.Add(this.btnCopyVerifiedDate);
            this.pnlBottom.Controls.Add(this.btnCopyVerifiedBy);
            this.pnlBottom.Controls.Add(this.btnCopyDesignedSignature);
            this.pnlBottom.Controls.Add(this.btnCopyDesignedCertification);
            this.pnlBottom.Controls.Add(this.btnCopyDesignedDate);
            this.pnlBottom.Controls.Add(this.btnCopyDesignedBy);
            this.pnlBottom.Controls.Add(this.btnCopyApprovedSignature);
            this.pnlBottom.Controls.Add(this.btnCopyApprovedCertification);
            this.pnlBottom.Controls.Add(this.btnCopyApprovedDate);
            this.pnlBottom.Controls.Add(this.btnCopyApprovedBy);
            this.pnlBottom.Controls.Add(this.btnCopyCheckedSignature);
            this.pnlBottom.Controls.Add(this.btnCopyCheckedCertification);
            this.pnlBottom.Controls.Add(this.btnCopyCheckedDate);
            this.pnlBottom.Controls.Add(this.btnCopyCheckedBy);
            this.pnlBottom.Controls.Add(this.ctlDirectedDate);
            this.pnlBottom.Controls.Add(this.ctlVerifiedDate);
            this.pnlBottom.Controls.Add(this.ctlDesignedDate);
            this.pnlBottom.Controls.Add(this.ctlApprovedDate);
            this.pnlBottom.Controls.Add(this.btnBrowseDirectedSignature);
            this.pnlBottom.Controls.Add(this.txtDirectedSignature);
            this.pnlBottom.Controls.Add(this.lblDirectedSignature);
            this.pnlBottom.Controls.Add(this.txtDirectedCertification);
            this.pnlBottom.Controls.Add(this.lblDirectedCertification);
            this.pnlBottom.Controls.Add(this.chkDirectedDate);
            this.pnlBottom.Controls.Add(this.txtDirectedBy);
            this.pnlBottom.Controls.Add(this.lblDirectedBy);
            this.pnlBottom.Controls.Add(this.cboDirectedBy);
            this.pnlBottom.Controls.Add(this.lblDirectedByName);
            this.pnlBottom.Controls.Add(this.btnBrowseVerifiedSignature);
            this.pnlBottom.Controls.Add(this.txtVerifiedSignature);
            this.pnlBottom.Controls.Add(this.lblVerifiedSignature);
            this.pnlBottom.Controls.Add(this.txtVerifiedCertification);
            this.pnlBottom.Controls.Add(this.lblVerifiedCertification);
            this.pnlBottom.Controls.Add(this.chkVerifiedDate);
            this.pnlBottom.Controls.Add(this.txtVerifiedBy);
            this.pnlBottom.Controls.Add(this.lblVerifiedBy);
            this.pnlBottom.Controls.Add(this.cboVerifiedBy);
            this.pnlBottom.Controls.Add(this.lblVerifiedByName);
            this.pnlBottom.Controls.Add(this.btnBrowseDesignedSignature);
            this.pnlBottom.Controls.Add(this.txtDesignedSignature);
            this.pnlBottom.Controls.Add(this.lblDesignedSignature);
            this.pnlBottom.Controls.Add(this.txtDesignedCertification);
            this.pnlBottom.Controls.Add(this.lblDesignedCertification);
            this.pnlBottom.Controls.Add(this.chkDesignedDate);
            this.pnlBottom.Controls.Add(this.txtDesignedBy);
            this.pnlBottom.Controls.Add(this.lblDesignedBy);
            this.pnlBottom.Controls.Add(this.cboDesignedBy);
            this.pnlBottom.Controls.Add(this.lblDesignedByName);
            this.pnlBottom.Controls.Add(this.btnBrowseApprovedSignature);
            this.pnlBottom.Controls.Add(this.txtApprovedSignature);
            this.pnlBottom.Controls.Add(this.lblApprovedSignature);
            this.pnlBottom.Controls.Add(this.txtApprovedCertification);
            this.pnlBottom.Controls.Add(this.lblApprovedCertification);
            this.pnlBottom.Controls.Add(this.chkApprovedDate);
            this.pnlBottom.Controls.Add(this.txtApprovedBy);
            this.pnlBottom.Controls.Add(this.lblApprovedBy);
            this.pnlBottom.Controls.Add(this.cboApprovedBy);
            this.pnlBottom.Controls.Add(this.lblApprovedByName);
            this.pnlBottom.Controls.Add(this.btnBrowseCheckedSignature);
            this.pnlBottom.Controls.Add(this.txtCheckedSignature);
            this.pnlBottom.Controls.Add(this.lblCheckedSignature);
            this.pnlBottom.Controls.Add(this.txtCheckedCertification);
            this.pnlBottom.Controls.Add(this.lblCheckedCertification);
            this.pnlBottom.Controls.Add(this.chkCheckedDate);
            this.pnlBottom.Controls.Add(this.ctlCheckedDate);
            this.pnlBottom.Controls.Add(this.txtCheckedBy);
            this.pnlBottom.Controls.Add(this.lblCheckedBy);
            this.pnlBottom.Controls.Add(this.cboCheckedBy);
            this.pnlBottom.Controls.Add(this.lblCheckedByName);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 151);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(615, 898);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCopyAuthorisedSignature
            // 
            this.btnCopyAuthorisedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyAuthorisedSignature.IsLightweight = true;
            this.btnCopyAuthorisedSignature.Location = new System.Drawing.Point(573, 871);
            this.btnCopyAuthorisedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyAuthorisedSignature.Name = "btnCopyAuthorisedSignature";
            this.btnCopyAuthorisedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyAuthorisedSignature.TabIndex = 89;
            this.btnCopyAuthorisedSignature.TabStop = false;
            this.btnCopyAuthorisedSignature.UseVisualStyleBackColor = true;
            this.btnCopyAuthorisedSignature.Visible = false;
            // 
            // btnCopyAuthorisedCertification
            // 
            this.btnCopyAuthorisedCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyAuthorisedCertification.IsLightweight = true;
            this.btnCopyAuthorisedCertification.Location = new System.Drawing.Point(550, 842);
            this.btnCopyAuthorisedCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyAuthorisedCertification.Name = "btnCopyAuthorisedCertification";
            this.btnCopyAuthorisedCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyAuthorisedCertification.TabIndex = 85;
            this.btnCopyAuthorisedCertification.TabStop = false;
            this.btnCopyAuthorisedCertification.UseVisualStyleBackColor = true;
            this.btnCopyAuthorisedCertification.Visible = false;
            // 
            // btnCopyAuthorisedDate
            // 
            this.btnCopyAuthorisedDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyAuthorisedDate.IsLightweight = true;
            this.btnCopyAuthorisedDate.Location = new System.Drawing.Point(380, 813);
            this.btnCopyAuthorisedDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyAuthorisedDate.Name = "btnCopyAuthorisedDate";
            this.btnCopyAuthorisedDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyAuthorisedDate.TabIndex = 82;
            this.btnCopyAuthorisedDate.TabStop = false;
            this.btnCopyAuthorisedDate.UseVisualStyleBackColor = true;
            this.btnCopyAuthorisedDate.Visible = false;
            // 
            // btnCopyAuthorisedBy
            // 
            this.btnCopyAuthorisedBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyAuthorisedBy.IsLightweight = true;
            this.btnCopyAuthorisedBy.Location = new System.Drawing.Point(550, 784);
            this.btnCopyAuthorisedBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyAuthorisedBy.Name = "btnCopyAuthorisedBy";
            this.btnCopyAuthorisedBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyAuthorisedBy.TabIndex = 79;
            this.btnCopyAuthorisedBy.TabStop = false;
            this.btnCopyAuthorisedBy.UseVisualStyleBackColor = true;
            this.btnCopyAuthorisedBy.Visible = false;
            // 
            // ctlAuthorisedDate
            // 
            this.ctlAuthorisedDate.Location = new System.Drawing.Point(150, 813);
            this.ctlAuthorisedDate.Name = "ctlAuthorisedDate";
            this.ctlAuthorisedDate.Size = new System.Drawing.Size(230, 23);
            this.ctlAuthorisedDate.TabIndex = 81;
            // 
            // btnBrowseAuthorisedSignature
            // 
            this.btnBrowseAuthorisedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseAuthorisedSignature.IsLightweight = true;
            this.btnBrowseAuthorisedSignature.Location = new System.Drawing.Point(550, 871);
            this.btnBrowseAuthorisedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseAuthorisedSignature.Name = "btnBrowseAuthorisedSignature";
            this.btnBrowseAuthorisedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseAuthorisedSignature.TabIndex = 88;
            this.btnBrowseAuthorisedSignature.UseVisualStyleBackColor = true;
            this.btnBrowseAuthorisedSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtAuthorisedSignature
            // 
            this.txtAuthorisedSignature.Editable = true;
            this.txtAuthorisedSignature.Location = new System.Drawing.Point(150, 871);
            this.txtAuthorisedSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtAuthorisedSignature.MaxLength = 50;
            this.txtAuthorisedSignature.Name = "txtAuthorisedSignature";
            this.txtAuthorisedSignature.Size = new System.Drawing.Size(400, 23);
            this.txtAuthorisedSignature.TabIndex = 87;
            // 
            // lblAuthorisedSignature
            // 
            this.lblAuthorisedSignature.AutoSize = true;
            this.lblAuthorisedSignature.Location = new System.Drawing.Point(3, 874);
            this.lblAuthorisedSignature.Name = "lblAuthorisedSignature";
            this.lblAuthorisedSignature.Size = new System.Drawing.Size(60, 15);
            this.lblAuthorisedSignature.TabIndex = 86;
            this.lblAuthorisedSignature.Text = "Signature:";
            // 
            // txtAuthorisedCertification
            // 
            this.txtAuthorisedCertification.Editable = true;
            this.txtAuthorisedCertification.Location = new System.Drawing.Point(150, 842);
            this.txtAuthorisedCertification.MaxLength = 50;
            this.txtAuthorisedCertification.Name = "txtAuthorisedCertification";
            this.txtAuthorisedCertification.Size = new System.Drawing.Size(400, 23);
            this.txtAuthorisedCertification.TabIndex = 84;
            // 
            // lblAuthorisedCertification
            // 
            this.lblAuthorisedCertification.AutoSize = true;
            this.lblAuthorisedCertification.Location = new System.Drawing.Point(3, 845);
            this.lblAuthorisedCertification.Name = "lblAuthorisedCertification";
            this.lblAuthorisedCertification.Size = new System.Drawing.Size(75, 15);
            this.lblAuthorisedCertification.TabIndex = 83;
            this.lblAuthorisedCertification.Text = "Certification:";
            // 
            // chkAuthorisedDate
            // 
            this.chkAuthorisedDate.AutoSize = true;
            this.chkAuthorisedDate.Location = new System.Drawing.Point(6, 816);
            this.chkAuthorisedDate.Name = "chkAuthorisedDate";
            this.chkAuthorisedDate.Size = new System.Drawing.Size(53, 19);
            this.chkAuthorisedDate.TabIndex = 80;
            this.chkAuthorisedDate.Text = "Date:";
            this.chkAuthorisedDate.UseVisualStyleBackColor = true;
            // 
            // txtAuthorisedBy
            // 
            this.txtAuthorisedBy.Cue = "Code";
            this.txtAuthorisedBy.Editable = true;
            this.txtAuthorisedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtAuthorisedBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtAuthorisedBy.Location = new System.Drawing.Point(386, 784);
            this.txtAuthorisedBy.MaxLength = 20;
            this.txtAuthorisedBy.Name = "txtAuthorisedBy";
            this.txtAuthorisedBy.Size = new System.Drawing.Size(164, 23);
            this.txtAuthorisedBy.TabIndex = 78;
            // 
            // lblAuthorisedBy
            // 
            this.lblAuthorisedBy.AutoSize = true;
            this.lblAuthorisedBy.Location = new System.Drawing.Point(2, 758);
            this.lblAuthorisedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblAuthorisedBy.Name = "lblAuthorisedBy";
            this.lblAuthorisedBy.Size = new System.Drawing.Size(107, 21);
            this.lblAuthorisedBy.TabIndex = 75;
            this.lblAuthorisedBy.Text = "Authorised by";
            // 
            // cboAuthorisedBy
            // 
            this.cboAuthorisedBy.DataSource = this.bindAuthorisedBy;
            this.cboAuthorisedBy.DisplayMember = "SurnameFirstName";
            this.cboAuthorisedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthorisedBy.FormattingEnabled = true;
            this.cboAuthorisedBy.Location = new System.Drawing.Point(150, 784);
            this.cboAuthorisedBy.Name = "cboAuthorisedBy";
            this.cboAuthorisedBy.Size = new System.Drawing.Size(230, 23);
            this.cboAuthorisedBy.TabIndex = 77;
            this.cboAuthorisedBy.ValueMember = "DisplayName";
            // 
            // bindAuthorisedBy
            // 
            this.bindAuthorisedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // lblAuthorisedByName
            // 
            this.lblAuthorisedByName.AutoSize = true;
            this.lblAuthorisedByName.Location = new System.Drawing.Point(3, 787);
            this.lblAuthorisedByName.Name = "lblAuthorisedByName";
            this.lblAuthorisedByName.Size = new System.Drawing.Size(42, 15);
            this.lblAuthorisedByName.TabIndex = 76;
            this.lblAuthorisedByName.Text = "Name:";
            // 
            // btnCopyDirectedSignature
            // 
            this.btnCopyDirectedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDirectedSignature.IsLightweight = true;
            this.btnCopyDirectedSignature.Location = new System.Drawing.Point(573, 720);
            this.btnCopyDirectedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDirectedSignature.Name = "btnCopyDirectedSignature";
            this.btnCopyDirectedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDirectedSignature.TabIndex = 74;
            this.btnCopyDirectedSignature.TabStop = false;
            this.btnCopyDirectedSignature.UseVisualStyleBackColor = true;
            this.btnCopyDirectedSignature.Visible = false;
            // 
            // btnCopyDirectedCertification
            // 
            this.btnCopyDirectedCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDirectedCertification.IsLightweight = true;
            this.btnCopyDirectedCertification.Location = new System.Drawing.Point(550, 691);
            this.btnCopyDirectedCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDirectedCertification.Name = "btnCopyDirectedCertification";
            this.btnCopyDirectedCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDirectedCertification.TabIndex = 70;
            this.btnCopyDirectedCertification.TabStop = false;
            this.btnCopyDirectedCertification.UseVisualStyleBackColor = true;
            this.btnCopyDirectedCertification.Visible = false;
            // 
            // btnCopyDirectedDate
            // 
            this.btnCopyDirectedDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDirectedDate.IsLightweight = true;
            this.btnCopyDirectedDate.Location = new System.Drawing.Point(380, 662);
            this.btnCopyDirectedDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDirectedDate.Name = "btnCopyDirectedDate";
            this.btnCopyDirectedDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDirectedDate.TabIndex = 67;
            this.btnCopyDirectedDate.TabStop = false;
            this.btnCopyDirectedDate.UseVisualStyleBackColor = true;
            this.btnCopyDirectedDate.Visible = false;
            // 
            // btnCopyDirectedBy
            // 
            this.btnCopyDirectedBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDirectedBy.IsLightweight = true;
            this.btnCopyDirectedBy.Location = new System.Drawing.Point(550, 633);
            this.btnCopyDirectedBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDirectedBy.Name = "btnCopyDirectedBy";
            this.btnCopyDirectedBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDirectedBy.TabIndex = 64;
            this.btnCopyDirectedBy.TabStop = false;
            this.btnCopyDirectedBy.UseVisualStyleBackColor = true;
            this.btnCopyDirectedBy.Visible = false;
            // 
            // btnCopyVerifiedSignature
            // 
            this.btnCopyVerifiedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyVerifiedSignature.IsLightweight = true;
            this.btnCopyVerifiedSignature.Location = new System.Drawing.Point(573, 569);
            this.btnCopyVerifiedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyVerifiedSignature.Name = "btnCopyVerifiedSignature";
            this.btnCopyVerifiedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyVerifiedSignature.TabIndex = 59;
            this.btnCopyVerifiedSignature.TabStop = false;
            this.btnCopyVerifiedSignature.UseVisualStyleBackColor = true;
            this.btnCopyVerifiedSignature.Visible = false;
            // 
            // btnCopyVerifiedCertification
            // 
            this.btnCopyVerifiedCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyVerifiedCertification.IsLightweight = true;
            this.btnCopyVerifiedCertification.Location = new System.Drawing.Point(550, 540);
            this.btnCopyVerifiedCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyVerifiedCertification.Name = "btnCopyVerifiedCertification";
            this.btnCopyVerifiedCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyVerifiedCertification.TabIndex = 55;
            this.btnCopyVerifiedCertification.TabStop = false;
            this.btnCopyVerifiedCertification.UseVisualStyleBackColor = true;
            this.btnCopyVerifiedCertification.Visible = false;
            // 
            // btnCopyVerifiedDate
            // 
            this.btnCopyVerifiedDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyVerifiedDate.IsLightweight = true;
            this.btnCopyVerifiedDate.Location = new System.Drawing.Point(380, 511);
            this.btnCopyVerifiedDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyVerifiedDate.Name = "btnCopyVerifiedDate";
            this.btnCopyVerifiedDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyVerifiedDate.TabIndex = 52;
            this.btnCopyVerifiedDate.TabStop = false;
            this.btnCopyVerifiedDate.UseVisualStyleBackColor = true;
            this.btnCopyVerifiedDate.Visible = false;
            // 
            // btnCopyVerifiedBy
            // 
            this.btnCopyVerifiedBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyVerifiedBy.IsLightweight = true;
            this.btnCopyVerifiedBy.Location = new System.Drawing.Point(550, 482);
            this.btnCopyVerifiedBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyVerifiedBy.Name = "btnCopyVerifiedBy";
            this.btnCopyVerifiedBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyVerifiedBy.TabIndex = 49;
            this.btnCopyVerifiedBy.TabStop = false;
            this.btnCopyVerifiedBy.UseVisualStyleBackColor = true;
            this.btnCopyVerifiedBy.Visible = false;
            // 
            // btnCopyDesignedSignature
            // 
            this.btnCopyDesignedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDesignedSignature.IsLightweight = true;
            this.btnCopyDesignedSignature.Location = new System.Drawing.Point(573, 418);
            this.btnCopyDesignedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDesignedSignature.Name = "btnCopyDesignedSignature";
            this.btnCopyDesignedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDesignedSignature.TabIndex = 44;
            this.btnCopyDesignedSignature.TabStop = false;
            this.btnCopyDesignedSignature.UseVisualStyleBackColor = true;
            this.btnCopyDesignedSignature.Visible = false;
            // 
            // btnCopyDesignedCertification
            // 
            this.btnCopyDesignedCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDesignedCertification.IsLightweight = true;
            this.btnCopyDesignedCertification.Location = new System.Drawing.Point(550, 389);
            this.btnCopyDesignedCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDesignedCertification.Name = "btnCopyDesignedCertification";
            this.btnCopyDesignedCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDesignedCertification.TabIndex = 40;
            this.btnCopyDesignedCertification.TabStop = false;
            this.btnCopyDesignedCertification.UseVisualStyleBackColor = true;
            this.btnCopyDesignedCertification.Visible = false;
            // 
            // btnCopyDesignedDate
            // 
            this.btnCopyDesignedDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDesignedDate.IsLightweight = true;
            this.btnCopyDesignedDate.Location = new System.Drawing.Point(380, 360);
            this.btnCopyDesignedDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDesignedDate.Name = "btnCopyDesignedDate";
            this.btnCopyDesignedDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDesignedDate.TabIndex = 37;
            this.btnCopyDesignedDate.TabStop = false;
            this.btnCopyDesignedDate.UseVisualStyleBackColor = true;
            this.btnCopyDesignedDate.Visible = false;
            // 
            // btnCopyDesignedBy
            // 
            this.btnCopyDesignedBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyDesignedBy.IsLightweight = true;
            this.btnCopyDesignedBy.Location = new System.Drawing.Point(550, 331);
            this.btnCopyDesignedBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyDesignedBy.Name = "btnCopyDesignedBy";
            this.btnCopyDesignedBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyDesignedBy.TabIndex = 34;
            this.btnCopyDesignedBy.TabStop = false;
            this.btnCopyDesignedBy.UseVisualStyleBackColor = true;
            this.btnCopyDesignedBy.Visible = false;
            // 
            // btnCopyApprovedSignature
            // 
            this.btnCopyApprovedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyApprovedSignature.IsLightweight = true;
            this.btnCopyApprovedSignature.Location = new System.Drawing.Point(573, 267);
            this.btnCopyApprovedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyApprovedSignature.Name = "btnCopyApprovedSignature";
            this.btnCopyApprovedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyApprovedSignature.TabIndex = 29;
            this.btnCopyApprovedSignature.TabStop = false;
            this.btnCopyApprovedSignature.UseVisualStyleBackColor = true;
            this.btnCopyApprovedSignature.Visible = false;
            // 
            // btnCopyApprovedCertification
            // 
            this.btnCopyApprovedCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyApprovedCertification.IsLightweight = true;
            this.btnCopyApprovedCertification.Location = new System.Drawing.Point(550, 238);
            this.btnCopyApprovedCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyApprovedCertification.Name = "btnCopyApprovedCertification";
            this.btnCopyApprovedCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyApprovedCertification.TabIndex = 25;
            this.btnCopyApprovedCertification.TabStop = false;
            this.btnCopyApprovedCertification.UseVisualStyleBackColor = true;
            this.btnCopyApprovedCertification.Visible = false;
            // 
            // btnCopyApprovedDate
            // 
            this.btnCopyApprovedDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyApprovedDate.IsLightweight = true;
            this.btnCopyApprovedDate.Location = new System.Drawing.Point(380, 209);
            this.btnCopyApprovedDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyApprovedDate.Name = "btnCopyApprovedDate";
            this.btnCopyApprovedDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyApprovedDate.TabIndex = 22;
            this.btnCopyApprovedDate.TabStop = false;
            this.btnCopyApprovedDate.UseVisualStyleBackColor = true;
            this.btnCopyApprovedDate.Visible = false;
            // 
            // btnCopyApprovedBy
            // 
            this.btnCopyApprovedBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyApprovedBy.IsLightweight = true;
            this.btnCopyApprovedBy.Location = new System.Drawing.Point(550, 180);
            this.btnCopyApprovedBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyApprovedBy.Name = "btnCopyApprovedBy";
            this.btnCopyApprovedBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyApprovedBy.TabIndex = 19;
            this.btnCopyApprovedBy.TabStop = false;
            this.btnCopyApprovedBy.UseVisualStyleBackColor = true;
            this.btnCopyApprovedBy.Visible = false;
            // 
            // btnCopyCheckedSignature
            // 
            this.btnCopyCheckedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyCheckedSignature.IsLightweight = true;
            this.btnCopyCheckedSignature.Location = new System.Drawing.Point(573, 116);
            this.btnCopyCheckedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyCheckedSignature.Name = "btnCopyCheckedSignature";
            this.btnCopyCheckedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnCopyCheckedSignature.TabIndex = 14;
            this.btnCopyCheckedSignature.TabStop = false;
            this.btnCopyCheckedSignature.UseVisualStyleBackColor = true;
            this.btnCopyCheckedSignature.Visible = false;
            // 
            // btnCopyCheckedCertification
            // 
            this.btnCopyCheckedCertification.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyCheckedCertification.IsLightweight = true;
            this.btnCopyCheckedCertification.Location = new System.Drawing.Point(550, 87);
            this.btnCopyCheckedCertification.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyCheckedCertification.Name = "btnCopyCheckedCertification";
            this.btnCopyCheckedCertification.Size = new System.Drawing.Size(23, 23);
            this.btnCopyCheckedCertification.TabIndex = 10;
            this.btnCopyCheckedCertification.TabStop = false;
            this.btnCopyCheckedCertification.UseVisualStyleBackColor = true;
            this.btnCopyCheckedCertification.Visible = false;
            // 
            // btnCopyCheckedDate
            // 
            this.btnCopyCheckedDate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyCheckedDate.IsLightweight = true;
            this.btnCopyCheckedDate.Location = new System.Drawing.Point(380, 58);
            this.btnCopyCheckedDate.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyCheckedDate.Name = "btnCopyCheckedDate";
            this.btnCopyCheckedDate.Size = new System.Drawing.Size(23, 23);
            this.btnCopyCheckedDate.TabIndex = 7;
            this.btnCopyCheckedDate.TabStop = false;
            this.btnCopyCheckedDate.UseVisualStyleBackColor = true;
            this.btnCopyCheckedDate.Visible = false;
            // 
            // btnCopyCheckedBy
            // 
            this.btnCopyCheckedBy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyCheckedBy.IsLightweight = true;
            this.btnCopyCheckedBy.Location = new System.Drawing.Point(550, 29);
            this.btnCopyCheckedBy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyCheckedBy.Name = "btnCopyCheckedBy";
            this.btnCopyCheckedBy.Size = new System.Drawing.Size(23, 23);
            this.btnCopyCheckedBy.TabIndex = 4;
            this.btnCopyCheckedBy.TabStop = false;
            this.btnCopyCheckedBy.UseVisualStyleBackColor = true;
            this.btnCopyCheckedBy.Visible = false;
            // 
            // ctlDirectedDate
            // 
            this.ctlDirectedDate.Location = new System.Drawing.Point(150, 662);
            this.ctlDirectedDate.Name = "ctlDirectedDate";
            this.ctlDirectedDate.Size = new System.Drawing.Size(230, 23);
            this.ctlDirectedDate.TabIndex = 66;
            // 
            // ctlVerifiedDate
            // 
            this.ctlVerifiedDate.Location = new System.Drawing.Point(150, 511);
            this.ctlVerifiedDate.Name = "ctlVerifiedDate";
            this.ctlVerifiedDate.Size = new System.Drawing.Size(230, 23);
            this.ctlVerifiedDate.TabIndex = 51;
            // 
            // ctlDesignedDate
            // 
            this.ctlDesignedDate.Location = new System.Drawing.Point(150, 360);
            this.ctlDesignedDate.Name = "ctlDesignedDate";
            this.ctlDesignedDate.Size = new System.Drawing.Size(230, 23);
            this.ctlDesignedDate.TabIndex = 36;
            // 
            // ctlApprovedDate
            // 
            this.ctlApprovedDate.Location = new System.Drawing.Point(150, 209);
            this.ctlApprovedDate.Name = "ctlApprovedDate";
            this.ctlApprovedDate.Size = new System.Drawing.Size(230, 23);
            this.ctlApprovedDate.TabIndex = 21;
            // 
            // btnBrowseDirectedSignature
            // 
            this.btnBrowseDirectedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseDirectedSignature.IsLightweight = true;
            this.btnBrowseDirectedSignature.Location = new System.Drawing.Point(550, 720);
            this.btnBrowseDirectedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseDirectedSignature.Name = "btnBrowseDirectedSignature";
            this.btnBrowseDirectedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseDirectedSignature.TabIndex = 73;
            this.btnBrowseDirectedSignature.UseVisualStyleBackColor = true;
            this.btnBrowseDirectedSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtDirectedSignature
            // 
            this.txtDirectedSignature.Editable = true;
            this.txtDirectedSignature.Location = new System.Drawing.Point(150, 720);
            this.txtDirectedSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDirectedSignature.MaxLength = 50;
            this.txtDirectedSignature.Name = "txtDirectedSignature";
            this.txtDirectedSignature.Size = new System.Drawing.Size(400, 23);
            this.txtDirectedSignature.TabIndex = 72;
            // 
            // lblDirectedSignature
            // 
            this.lblDirectedSignature.AutoSize = true;
            this.lblDirectedSignature.Location = new System.Drawing.Point(3, 723);
            this.lblDirectedSignature.Name = "lblDirectedSignature";
            this.lblDirectedSignature.Size = new System.Drawing.Size(60, 15);
            this.lblDirectedSignature.TabIndex = 71;
            this.lblDirectedSignature.Text = "Signature:";
            // 
            // txtDirectedCertification
            // 
            this.txtDirectedCertification.Editable = true;
            this.txtDirectedCertification.Location = new System.Drawing.Point(150, 691);
            this.txtDirectedCertification.MaxLength = 50;
            this.txtDirectedCertification.Name = "txtDirectedCertification";
            this.txtDirectedCertification.Size = new System.Drawing.Size(400, 23);
            this.txtDirectedCertification.TabIndex = 69;
            // 
            // lblDirectedCertification
            // 
            this.lblDirectedCertification.AutoSize = true;
            this.lblDirectedCertification.Location = new System.Drawing.Point(3, 694);
            this.lblDirectedCertification.Name = "lblDirectedCertification";
            this.lblDirectedCertification.Size = new System.Drawing.Size(75, 15);
            this.lblDirectedCertification.TabIndex = 68;
            this.lblDirectedCertification.Text = "Certification:";
            // 
            // chkDirectedDate
            // 
            this.chkDirectedDate.AutoSize = true;
            this.chkDirectedDate.Location = new System.Drawing.Point(6, 665);
            this.chkDirectedDate.Name = "chkDirectedDate";
            this.chkDirectedDate.Size = new System.Drawing.Size(53, 19);
            this.chkDirectedDate.TabIndex = 65;
            this.chkDirectedDate.Text = "Date:";
            this.chkDirectedDate.UseVisualStyleBackColor = true;
            // 
            // txtDirectedBy
            // 
            this.txtDirectedBy.Cue = "Code";
            this.txtDirectedBy.Editable = true;
            this.txtDirectedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtDirectedBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtDirectedBy.Location = new System.Drawing.Point(386, 633);
            this.txtDirectedBy.MaxLength = 20;
            this.txtDirectedBy.Name = "txtDirectedBy";
            this.txtDirectedBy.Size = new System.Drawing.Size(164, 23);
            this.txtDirectedBy.TabIndex = 63;
            // 
            // lblDirectedBy
            // 
            this.lblDirectedBy.AutoSize = true;
            this.lblDirectedBy.Location = new System.Drawing.Point(2, 607);
            this.lblDirectedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblDirectedBy.Name = "lblDirectedBy";
            this.lblDirectedBy.Size = new System.Drawing.Size(89, 21);
            this.lblDirectedBy.TabIndex = 60;
            this.lblDirectedBy.Text = "Directed by";
            // 
            // cboDirectedBy
            // 
            this.cboDirectedBy.DataSource = this.bindDirectedBy;
            this.cboDirectedBy.DisplayMember = "SurnameFirstName";
            this.cboDirectedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirectedBy.FormattingEnabled = true;
            this.cboDirectedBy.Location = new System.Drawing.Point(150, 633);
            this.cboDirectedBy.Name = "cboDirectedBy";
            this.cboDirectedBy.Size = new System.Drawing.Size(230, 23);
            this.cboDirectedBy.TabIndex = 62;
            this.cboDirectedBy.ValueMember = "DisplayName";
            // 
            // bindDirectedBy
            // 
            this.bindDirectedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // lblDirectedByName
            // 
            this.lblDirectedByName.AutoSize = true;
            this.lblDirectedByName.Location = new System.Drawing.Point(3, 636);
            this.lblDirectedByName.Name = "lblDirectedByName";
            this.lblDirectedByName.Size = new System.Drawing.Size(42, 15);
            this.lblDirectedByName.TabIndex = 61;
            this.lblDirectedByName.Text = "Name:";
            // 
            // btnBrowseVerifiedSignature
            // 
            this.btnBrowseVerifiedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseVerifiedSignature.IsLightweight = true;
            this.btnBrowseVerifiedSignature.Location = new System.Drawing.Point(550, 569);
            this.btnBrowseVerifiedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseVerifiedSignature.Name = "btnBrowseVerifiedSignature";
            this.btnBrowseVerifiedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseVerifiedSignature.TabIndex = 58;
            this.btnBrowseVerifiedSignature.UseVisualStyleBackColor = true;
            this.btnBrowseVerifiedSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtVerifiedSignature
            // 
            this.txtVerifiedSignature.Editable = true;
            this.txtVerifiedSignature.Location = new System.Drawing.Point(150, 569);
            this.txtVerifiedSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtVerifiedSignature.MaxLength = 50;
            this.txtVerifiedSignature.Name = "txtVerifiedSignature";
            this.txtVerifiedSignature.Size = new System.Drawing.Size(400, 23);
            this.txtVerifiedSignature.TabIndex = 57;
            // 
            // lblVerifiedSignature
            // 
            this.lblVerifiedSignature.AutoSize = true;
            this.lblVerifiedSignature.Location = new System.Drawing.Point(3, 572);
            this.lblVerifiedSignature.Name = "lblVerifiedSignature";
            this.lblVerifiedSignature.Size = new System.Drawing.Size(60, 15);
            this.lblVerifiedSignature.TabIndex = 56;
            this.lblVerifiedSignature.Text = "Signature:";
            // 
            // txtVerifiedCertification
            // 
            this.txtVerifiedCertification.Editable = true;
            this.txtVerifiedCertification.Location = new System.Drawing.Point(150, 540);
            this.txtVerifiedCertification.MaxLength = 50;
            this.txtVerifiedCertification.Name = "txtVerifiedCertification";
            this.txtVerifiedCertification.Size = new System.Drawing.Size(400, 23);
            this.txtVerifiedCertification.TabIndex = 54;
            // 
            // lblVerifiedCertification
            // 
            this.lblVerifiedCertification.AutoSize = true;
            this.lblVerifiedCertification.Location = new System.Drawing.Point(3, 543);
            this.lblVerifiedCertification.Name = "lblVerifiedCertification";
            this.lblVerifiedCertification.Size = new System.Drawing.Size(75, 15);
            this.lblVerifiedCertification.TabIndex = 53;
            this.lblVerifiedCertification.Text = "Certification:";
            // 
            // chkVerifiedDate
            // 
            this.chkVerifiedDate.AutoSize = true;
            this.chkVerifiedDate.Location = new System.Drawing.Point(6, 514);
            this.chkVerifiedDate.Name = "chkVerifiedDate";
            this.chkVerifiedDate.Size = new System.Drawing.Size(53, 19);
            this.chkVerifiedDate.TabIndex = 50;
            this.chkVerifiedDate.Text = "Date:";
            this.chkVerifiedDate.UseVisualStyleBackColor = true;
            // 
            // txtVerifiedBy
            // 
            this.txtVerifiedBy.Cue = "Code";
            this.txtVerifiedBy.Editable = true;
            this.txtVerifiedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtVerifiedBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtVerifiedBy.Location = new System.Drawing.Point(386, 482);
            this.txtVerifiedBy.MaxLength = 20;
            this.txtVerifiedBy.Name = "txtVerifiedBy";
            this.txtVerifiedBy.Size = new System.Drawing.Size(164, 23);
            this.txtVerifiedBy.TabIndex = 48;
            // 
            // lblVerifiedBy
            // 
            this.lblVerifiedBy.AutoSize = true;
            this.lblVerifiedBy.Location = new System.Drawing.Point(2, 456);
            this.lblVerifiedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblVerifiedBy.Name = "lblVerifiedBy";
            this.lblVerifiedBy.Size = new System.Drawing.Size(85, 21);
            this.lblVerifiedBy.TabIndex = 45;
            this.lblVerifiedBy.Text = "Verified by";
            // 
            // cboVerifiedBy
            // 
            this.cboVerifiedBy.DataSource = this.bindVerifiedBy;
            this.cboVerifiedBy.DisplayMember = "SurnameFirstName";
            this.cboVerifiedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVerifiedBy.FormattingEnabled = true;
            this.cboVerifiedBy.Location = new System.Drawing.Point(150, 482);
            this.cboVerifiedBy.Name = "cboVerifiedBy";
            this.cboVerifiedBy.Size = new System.Drawing.Size(230, 23);
            this.cboVerifiedBy.TabIndex = 47;
            this.cboVerifiedBy.ValueMember = "DisplayName";
            // 
            // bindVerifiedBy
            // 
            this.bindVerifiedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // lblVerifiedByName
            // 
            this.lblVerifiedByName.AutoSize = true;
            this.lblVerifiedByName.Location = new System.Drawing.Point(3, 485);
            this.lblVerifiedByName.Name = "lblVerifiedByName";
            this.lblVerifiedByName.Size = new System.Drawing.Size(42, 15);
            this.lblVerifiedByName.TabIndex = 46;
            this.lblVerifiedByName.Text = "Name:";
            // 
            // btnBrowseDesignedSignature
            // 
            this.btnBrowseDesignedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseDesignedSignature.IsLightweight = true;
            this.btnBrowseDesignedSignature.Location = new System.Drawing.Point(550, 418);
            this.btnBrowseDesignedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseDesignedSignature.Name = "btnBrowseDesignedSignature";
            this.btnBrowseDesignedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseDesignedSignature.TabIndex = 43;
            this.btnBrowseDesignedSignature.UseVisualStyleBackColor = true;
            this.btnBrowseDesignedSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtDesignedSignature
            // 
            this.txtDesignedSignature.Editable = true;
            this.txtDesignedSignature.Location = new System.Drawing.Point(150, 418);
            this.txtDesignedSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtDesignedSignature.MaxLength = 50;
            this.txtDesignedSignature.Name = "txtDesignedSignature";
            this.txtDesignedSignature.Size = new System.Drawing.Size(400, 23);
            this.txtDesignedSignature.TabIndex = 42;
            // 
            // lblDesignedSignature
            // 
            this.lblDesignedSignature.AutoSize = true;
            this.lblDesignedSignature.Location = new System.Drawing.Point(3, 421);
            this.lblDesignedSignature.Name = "lblDesignedSignature";
            this.lblDesignedSignature.Size = new System.Drawing.Size(60, 15);
            this.lblDesignedSignature.TabIndex = 41;
            this.lblDesignedSignature.Text = "Signature:";
            // 
            // txtDesignedCertification
            // 
            this.txtDesignedCertification.Editable = true;
            this.txtDesignedCertification.Location = new System.Drawing.Point(150, 389);
            this.txtDesignedCertification.MaxLength = 50;
            this.txtDesignedCertification.Name = "txtDesignedCertification";
            this.txtDesignedCertification.Size = new System.Drawing.Size(400, 23);
            this.txtDesignedCertification.TabIndex = 39;
            // 
            // lblDesignedCertification
            // 
            this.lblDesignedCertification.AutoSize = true;
            this.lblDesignedCertification.Location = new System.Drawing.Point(3, 392);
            this.lblDesignedCertification.Name = "lblDesignedCertification";
            this.lblDesignedCertification.Size = new System.Drawing.Size(75, 15);
            this.lblDesignedCertification.TabIndex = 38;
            this.lblDesignedCertification.Text = "Certification:";
            // 
            // chkDesignedDate
            // 
            this.chkDesignedDate.AutoSize = true;
            this.chkDesignedDate.Location = new System.Drawing.Point(6, 363);
            this.chkDesignedDate.Name = "chkDesignedDate";
            this.chkDesignedDate.Size = new System.Drawing.Size(53, 19);
            this.chkDesignedDate.TabIndex = 35;
            this.chkDesignedDate.Text = "Date:";
            this.chkDesignedDate.UseVisualStyleBackColor = true;
            // 
            // txtDesignedBy
            // 
            this.txtDesignedBy.Cue = "Code";
            this.txtDesignedBy.Editable = true;
            this.txtDesignedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtDesignedBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtDesignedBy.Location = new System.Drawing.Point(386, 331);
            this.txtDesignedBy.MaxLength = 20;
            this.txtDesignedBy.Name = "txtDesignedBy";
            this.txtDesignedBy.Size = new System.Drawing.Size(164, 23);
            this.txtDesignedBy.TabIndex = 33;
            // 
            // lblDesignedBy
            // 
            this.lblDesignedBy.AutoSize = true;
            this.lblDesignedBy.Location = new System.Drawing.Point(2, 305);
            this.lblDesignedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblDesignedBy.Name = "lblDesignedBy";
            this.lblDesignedBy.Size = new System.Drawing.Size(96, 21);
            this.lblDesignedBy.TabIndex = 30;
            this.lblDesignedBy.Text = "Designed by";
            // 
            // cboDesignedBy
            // 
            this.cboDesignedBy.DataSource = this.bindDesignedBy;
            this.cboDesignedBy.DisplayMember = "SurnameFirstName";
            this.cboDesignedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDesignedBy.FormattingEnabled = true;
            this.cboDesignedBy.Location = new System.Drawing.Point(150, 331);
            this.cboDesignedBy.Name = "cboDesignedBy";
            this.cboDesignedBy.Size = new System.Drawing.Size(230, 23);
            this.cboDesignedBy.TabIndex = 32;
            this.cboDesignedBy.ValueMember = "DisplayName";
            // 
            // bindDesignedBy
            // 
            this.bindDesignedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // lblDesignedByName
            // 
            this.lblDesignedByName.AutoSize = true;
            this.lblDesignedByName.Location = new System.Drawing.Point(3, 334);
            this.lblDesignedByName.Name = "lblDesignedByName";
            this.lblDesignedByName.Size = new System.Drawing.Size(42, 15);
            this.lblDesignedByName.TabIndex = 31;
            this.lblDesignedByName.Text = "Name:";
            // 
            // btnBrowseApprovedSignature
            // 
            this.btnBrowseApprovedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseApprovedSignature.IsLightweight = true;
            this.btnBrowseApprovedSignature.Location = new System.Drawing.Point(550, 267);
            this.btnBrowseApprovedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseApprovedSignature.Name = "btnBrowseApprovedSignature";
            this.btnBrowseApprovedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseApprovedSignature.TabIndex = 28;
            this.btnBrowseApprovedSignature.UseVisualStyleBackColor = true;
            this.btnBrowseApprovedSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtApprovedSignature
            // 
            this.txtApprovedSignature.Editable = true;
            this.txtApprovedSignature.Location = new System.Drawing.Point(150, 267);
            this.txtApprovedSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtApprovedSignature.MaxLength = 50;
            this.txtApprovedSignature.Name = "txtApprovedSignature";
            this.txtApprovedSignature.Size = new System.Drawing.Size(400, 23);
            this.txtApprovedSignature.TabIndex = 27;
            // 
            // lblApprovedSignature
            // 
            this.lblApprovedSignature.AutoSize = true;
            this.lblApprovedSignature.Location = new System.Drawing.Point(3, 270);
            this.lblApprovedSignature.Name = "lblApprovedSignature";
            this.lblApprovedSignature.Size = new System.Drawing.Size(60, 15);
            this.lblApprovedSignature.TabIndex = 26;
            this.lblApprovedSignature.Text = "Signature:";
            // 
            // txtApprovedCertification
            // 
            this.txtApprovedCertification.Editable = true;
            this.txtApprovedCertification.Location = new System.Drawing.Point(150, 238);
            this.txtApprovedCertification.MaxLength = 50;
            this.txtApprovedCertification.Name = "txtApprovedCertification";
            this.txtApprovedCertification.Size = new System.Drawing.Size(400, 23);
            this.txtApprovedCertification.TabIndex = 24;
            // 
            // lblApprovedCertification
            // 
            this.lblApprovedCertification.AutoSize = true;
            this.lblApprovedCertification.Location = new System.Drawing.Point(3, 241);
            this.lblApprovedCertification.Name = "lblApprovedCertification";
            this.lblApprovedCertification.Size = new System.Drawing.Size(75, 15);
            this.lblApprovedCertification.TabIndex = 23;
            this.lblApprovedCertification.Text = "Certification:";
            // 
            // chkApprovedDate
            // 
            this.chkApprovedDate.AutoSize = true;
            this.chkApprovedDate.Location = new System.Drawing.Point(6, 212);
            this.chkApprovedDate.Name = "chkApprovedDate";
            this.chkApprovedDate.Size = new System.Drawing.Size(53, 19);
            this.chkApprovedDate.TabIndex = 20;
            this.chkApprovedDate.Text = "Date:";
            this.chkApprovedDate.UseVisualStyleBackColor = true;
            // 
            // txtApprovedBy
            // 
            this.txtApprovedBy.Cue = "Code";
            this.txtApprovedBy.Editable = true;
            this.txtApprovedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtApprovedBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtApprovedBy.Location = new System.Drawing.Point(386, 180);
            this.txtApprovedBy.MaxLength = 20;
            this.txtApprovedBy.Name = "txtApprovedBy";
            this.txtApprovedBy.Size = new System.Drawing.Size(164, 23);
            this.txtApprovedBy.TabIndex = 18;
            // 
            // lblApprovedBy
            // 
            this.lblApprovedBy.AutoSize = true;
            this.lblApprovedBy.Location = new System.Drawing.Point(2, 154);
            this.lblApprovedBy.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblApprovedBy.Name = "lblApprovedBy";
            this.lblApprovedBy.Size = new System.Drawing.Size(99, 21);
            this.lblApprovedBy.TabIndex = 15;
            this.lblApprovedBy.Text = "Approved by";
            // 
            // cboApprovedBy
            // 
            this.cboApprovedBy.DataSource = this.bindApprovedBy;
            this.cboApprovedBy.DisplayMember = "SurnameFirstName";
            this.cboApprovedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApprovedBy.FormattingEnabled = true;
            this.cboApprovedBy.Location = new System.Drawing.Point(150, 180);
            this.cboApprovedBy.Name = "cboApprovedBy";
            this.cboApprovedBy.Size = new System.Drawing.Size(230, 23);
            this.cboApprovedBy.TabIndex = 17;
            this.cboApprovedBy.ValueMember = "DisplayName";
            // 
            // bindApprovedBy
            // 
            this.bindApprovedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // lblApprovedByName
            // 
            this.lblApprovedByName.AutoSize = true;
            this.lblApprovedByName.Location = new System.Drawing.Point(3, 183);
            this.lblApprovedByName.Name = "lblApprovedByName";
            this.lblApprovedByName.Size = new System.Drawing.Size(42, 15);
            this.lblApprovedByName.TabIndex = 16;
            this.lblApprovedByName.Text = "Name:";
            // 
            // btnBrowseCheckedSignature
            // 
            this.btnBrowseCheckedSignature.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Browse16;
            this.btnBrowseCheckedSignature.IsLightweight = true;
            this.btnBrowseCheckedSignature.Location = new System.Drawing.Point(550, 116);
            this.btnBrowseCheckedSignature.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnBrowseCheckedSignature.Name = "btnBrowseCheckedSignature";
            this.btnBrowseCheckedSignature.Size = new System.Drawing.Size(23, 23);
            this.btnBrowseCheckedSignature.TabIndex = 13;
            this.btnBrowseCheckedSignature.UseVisualStyleBackColor = true;
            this.btnBrowseCheckedSignature.Click += new System.EventHandler(this.BrowseOperatorSignatureFile);
            // 
            // txtCheckedSignature
            // 
            this.txtCheckedSignature.Editable = true;
            this.txtCheckedSignature.Location = new System.Drawing.Point(150, 116);
            this.txtCheckedSignature.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtCheckedSignature.MaxLength = 50;
            this.txtCheckedSignature.Name = "txtCheckedSignature";
            this.txtCheckedSignature.Size = new System.Drawing.Size(400, 23);
            this.txtCheckedSignature.TabIndex = 12;
            // 
            // lblCheckedSignature
            // 
            this.lblCheckedSignature.AutoSize = true;
            this.lblCheckedSignature.Location = new System.Drawing.Point(3, 119);
            this.lblCheckedSignature.Name = "lblCheckedSignature";
            this.lblCheckedSignature.Size = new System.Drawing.Size(60, 15);
            this.lblCheckedSignature.TabIndex = 11;
            this.lblCheckedSignature.Text = "Signature:";
            // 
            // txtCheckedCertification
            // 
            this.txtCheckedCertification.Editable = true;
            this.txtCheckedCertification.Location = new System.Drawing.Point(150, 87);
            this.txtCheckedCertification.MaxLength = 50;
            this.txtCheckedCertification.Name = "txtCheckedCertification";
            this.txtCheckedCertification.Size = new System.Drawing.Size(400, 23);
            this.txtCheckedCertification.TabIndex = 9;
            // 
            // lblCheckedCertification
            // 
            this.lblCheckedCertification.AutoSize = true;
            this.lblCheckedCertification.Location = new System.Drawing.Point(3, 90);
            this.lblCheckedCertification.Name = "lblCheckedCertification";
            this.lblCheckedCertification.Size = new System.Drawing.Size(75, 15);
            this.lblCheckedCertification.TabIndex = 8;
            this.lblCheckedCertification.Text = "Certification:";
            // 
            // chkCheckedDate
            // 
            this.chkCheckedDate.AutoSize = true;
            this.chkCheckedDate.Location = new System.Drawing.Point(6, 61);
            this.chkCheckedDate.Name = "chkCheckedDate";
            this.chkCheckedDate.Size = new System.Drawing.Size(53, 19);
            this.chkCheckedDate.TabIndex = 5;
            this.chkCheckedDate.Text = "Date:";
            this.chkCheckedDate.UseVisualStyleBackColor = true;
            // 
            // ctlCheckedDate
            // 
            this.ctlCheckedDate.Location = new System.Drawing.Point(150, 58);
            this.ctlCheckedDate.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ctlCheckedDate.Name = "ctlCheckedDate";
            this.ctlCheckedDate.Size = new System.Drawing.Size(230, 23);
            this.ctlCheckedDate.TabIndex = 6;
            // 
            // txtCheckedBy
            // 
            this.txtCheckedBy.Cue = "Code";
            this.txtCheckedBy.Editable = true;
            this.txtCheckedBy.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtCheckedBy.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtCheckedBy.Location = new System.Drawing.Point(386, 29);
            this.txtCheckedBy.MaxLength = 20;
            this.txtCheckedBy.Name = "txtCheckedBy";
            this.txtCheckedBy.Size = new System.Drawing.Size(164, 23);
            this.txtCheckedBy.TabIndex = 3;
            // 
            // lblCheckedBy
            // 
            this.lblCheckedBy.AutoSize = true;
            this.lblCheckedBy.Location = new System.Drawing.Point(2, 3);
            this.lblCheckedBy.Name = "lblCheckedBy";
            this.lblCheckedBy.Size = new System.Drawing.Size(90, 21);
            this.lblCheckedBy.TabIndex = 0;
            this.lblCheckedBy.Text = "Checked by";
            // 
            // cboCheckedBy
            // 
            this.cboCheckedBy.DataSource = this.bindCheckedBy;
            this.cboCheckedBy.DisplayMember = "SurnameFirstName";
            this.cboCheckedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCheckedBy.FormattingEnabled = true;
            this.cboCheckedBy.Location = new System.Drawing.Point(150, 29);
            this.cboCheckedBy.Name = "cboCheckedBy";
            this.cboCheckedBy.Size = new System.Drawing.Size(230, 23);
            this.cboCheckedBy.TabIndex = 2;
            this.cboCheckedBy.ValueMember = "DisplayName";
            // 
            // bindCheckedBy
            // 
            this.bindCheckedBy.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // lblCheckedByName
            // 
            this.lblCheckedByName.AutoSize = true;
            this.lblCheckedByName.Location = new System.Drawing.Point(3, 32);
            this.lblCheckedByName.Name = "lblCheckedByName";
            this.lblCheckedByName.Size = new System.Drawing.Size(42, 15);
            this.lblCheckedByName.TabIndex = 1;
            this.lblCheckedByName.Text = "Name:";
            // 
            // dlgOpen
            // 
            this.dlgOpen.Title = "Select Signature File";
            // 
            // CtlDrawingOperatorsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlDrawnBy);
            this.MinimumSize = new System.Drawing.Size(615, 1049);
            this.Name = "CtlDrawingOperatorsEdit";
            this.Size = new System.Drawing.Size(615, 1049);
            this.pnlDrawnBy.ResumeLayout(false);
            this.pnlDrawnBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindDrawnBy)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindAuthorisedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDirectedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindVerifiedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDesignedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindApprovedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindCheckedBy)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The edited object's binding source, set only by SetBindingSource. Unlike the per-role
        /// sources below, it holds the object being edited, not the operator choices.
        /// </summary>
        private BindingSource bindObject;
        /// <summary>
        /// Per-role binding sources that feed the name combos. Each starts with the OperatorInfo
        /// type from the designer and gets its own cloned OperatorList in LoadOperatorListAsync.
        /// </summary>
        private BindingSource bindCheckedBy;
        private BindingSource bindApprovedBy;
        private BindingSource bindDesignedBy;
        private BindingSource bindVerifiedBy;
        private BindingSource bindDirectedBy;
        /// <summary>
        /// One dialog serves all seven roles, so its folder and file name carry over between
        /// browses unless BrowseOperatorSignatureFile resets them. Its filter is set on each
        /// browse, not in the designer.
        /// </summary>
        private OpenFileDialog dlgOpen;
        /// <summary>
        /// Browse buttons and labels stay private. A browse button acts only through its Click
        /// handler and the DrawingOperator stored in its Tag.
        /// </summary>
        private BtnLightweight btnBrowseDirectedSignature;
        private LblLabel lblDirectedSignature;
        private LblLabel lblDirectedCertification;
        private LblHeadingMed lblDirectedBy;
        private LblLabel lblDirectedByName;
        private BtnLightweight btnBrowseVerifiedSignature;
        private LblLabel lblVerifiedSignature;
        private LblLabel lblVerifiedCertification;
        private LblHeadingMed lblVerifiedBy;
        private LblLabel lblVerifiedByName;
        private BtnLightweight btnBrowseDesignedSignature;
        private LblLabel lblDesignedSignature;
        private LblLabel lblDesignedCertification;
        private LblHeadingMed lblDesignedBy;
        private LblLabel lblDesignedByName;
        private BtnLightweight btnBrowseApprovedSignature;
        private LblLabel lblApprovedSignature;
        private LblLabel lblApprovedCertification;
        private LblHeadingMed lblApprovedBy;
        private LblLabel lblApprovedByName;
        private BtnLightweight btnBrowseCheckedSignature;
        private LblLabel lblCheckedSignature;
        private LblLabel lblCheckedCertification;
        private LblHeadingMed lblCheckedBy;
        private LblLabel lblCheckedByName;
        /// <summary>
        /// The editing controls are public fields and can be reached from outside this control.
        /// </summary>
        public TxtTextBox txtDirectedSignature;
        public TxtTextBox txtDirectedCertification;
        public ChkCheckBox chkDirectedDate;
        public TxtCue txtDirectedBy;
        public CboComboBox cboDirectedBy;
        public TxtTextBox txtVerifiedSignature;
        public TxtTextBox txtVerifiedCertification;
        public ChkCheckBox chkVerifiedDate;
        public TxtCue txtVerifiedBy;
        public CboComboBox cboVerifiedBy;
        public TxtTextBox txtDesignedSignature;
        public TxtTextBox txtDesignedCertification;
        public ChkCheckBox chkDesignedDate;
        public TxtCue txtDesignedBy;
        public CboComboBox cboDesignedBy;
        public TxtTextBox txtApprovedSignature;
        public TxtTextBox txtApprovedCertification;
        public ChkCheckBox chkApprovedDate;
        public TxtCue txtApprovedBy;
        public CboComboBox cboApprovedBy;
        public TxtTextBox txtCheckedSignature;
        public TxtTextBox txtCheckedCertification;
        public ChkCheckBox chkCheckedDate;
        public CtlDateTimePicker ctlCheckedDate;
        public TxtCue txtCheckedBy;
        public CboComboBox cboCheckedBy;
        public CtlDateTimePicker ctlApprovedDate;
        public CtlDateTimePicker ctlDesignedDate;
        public CtlDateTimePicker ctlVerifiedDate;
        public CtlDateTimePicker ctlDirectedDate;
        /// <summary>
        /// The drawn-by controls are declared here but placed in pnlDrawnBy, so hiding that panel
        /// hides all of them together.
        /// </summary>
        public CboComboBox cboDrawnBy;
        private BtnLightweight btnBrowseDrawnSignature;
        public TxtTextBox txtDrawnSignature;
        private LblLabel lblDrawnSignature;
        public TxtTextBox txtDrawnCertification;
        public CtlDateTimePicker ctlDrawnDate;
        private LblHeadingMed lblDrawnBy;
        public TxtCue txtDrawnBy;
        private LblLabel lblDrawnDate;
        private LblLabel lblDrawnCertification;
        private LblLabel lblDrawnByName;
        /// <summary>
        /// Copy buttons are public and start hidden. SetBindingSource shows them and gives them
        /// tooltips, and no handler is attached to them in this control.
        /// </summary>
        public BtnLightweight btnCopyDirectedSignature;
        public BtnLightweight btnCopyDirectedCertification;
        public BtnLightweight btnCopyDirectedDate;
        public BtnLightweight btnCopyDirectedBy;
        public BtnLightweight btnCopyVerifiedSignature;
        public BtnLightweight btnCopyVerifiedCertification;
        public BtnLightweight btnCopyVerifiedDate;
        public BtnLightweight btnCopyVerifiedBy;
        public BtnLightweight btnCopyDesignedSignature;
        public BtnLightweight btnCopyDesignedCertification;
        public BtnLightweight btnCopyDesignedDate;
        public BtnLightweight btnCopyDesignedBy;
        public BtnLightweight btnCopyApprovedSignature;
        public BtnLightweight btnCopyApprovedCertification;
        public BtnLightweight btnCopyApprovedDate;
        public BtnLightweight btnCopyApprovedBy;
        public BtnLightweight btnCopyCheckedSignature;
        public BtnLightweight btnCopyCheckedCertification;
        public BtnLightweight btnCopyCheckedDate;
        public BtnLightweight btnCopyCheckedBy;
        public BtnLightweight btnCopyDrawnSignature;
        public BtnLightweight btnCopyDrawnCertification;
        public BtnLightweight btnCopyDrawnDate;
        /// <summary>
        /// Its width is the single padding unit SetBindingSource uses for every role's fields, 23
        /// pixels with the designer sizes.
        /// </summary>
        public BtnLightweight btnCopyDrawnBy;
        /// <summary>
        /// Docked Top and 151 pixels tall. Its rows at y 29, 58, 87 and 116 match the checked block
        /// in pnlBottom, so both blocks lay out alike.
        /// </summary>
        private Panel pnlDrawnBy;
        /// <summary>
        /// Docked Fill, so it takes the space pnlDrawnBy frees when hidden. It holds the six other
        /// roles, each block 151 pixels below the previous one, so the name rows fall at y 29, 180,
        /// 331, 482, 633 and 784.
        /// </summary>
        private Panel pnlBottom;
        /// <summary>
        /// LoadOperatorListAsync fills this even when the drawn panel is hidden.
        /// </summary>
        private BindingSource bindDrawnBy;
        /// <summary>
        /// Created with components. It gets text only when SetBindingSource shows the copy buttons,
        /// so with them hidden no control carries a tip.
        /// </summary>
        private ToolTip toolTip;
        public BtnLightweight btnCopyAuthorisedSignature;
        public BtnLightweight btnCopyAuthorisedCertification;
        public BtnLightweight btnCopyAuthorisedDate;
        public BtnLightweight btnCopyAuthorisedBy;
        /// <summary>
        /// The authorised block is the last in pnlBottom. Its signature row at y 871 ends at 894,
        /// inside the panel's 898 pixels.
        /// </summary>
        public CtlDateTimePicker ctlAuthorisedDate;
        private BtnLightweight btnBrowseAuthorisedSignature;
        public TxtTextBox txtAuthorisedSignature;
        private LblLabel lblAuthorisedSignature;
        public TxtTextBox txtAuthorisedCertification;
        private LblLabel lblAuthorisedCertification;
        public ChkCheckBox chkAuthorisedDate;
        public TxtCue txtAuthorisedBy;
        private LblHeadingMed lblAuthorisedBy;
        public CboComboBox cboAuthorisedBy;
        private LblLabel lblAuthorisedByName;
        private BindingSource bindAuthorisedBy;
    }
}
