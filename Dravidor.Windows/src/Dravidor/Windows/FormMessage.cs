/*
 * A Windows Forms message dialog that shows an instruction heading, message text, an optional
 * icon, a footer, a footer check box, a collapsible details area and any mix of standard buttons.
 * The static Show, ShowInformation, ShowWarning and ShowError helpers build a form, set its
 * properties and call ShowDialog; callers can also construct one and set the same properties
 * themselves. Layout happens in OnLoad, after all properties are set. CalculateSize shrinks the
 * form, lays out the buttons right to left, widens it for long text up to 800 pixels, grows the
 * heights and then locks the size. The details button switches between Expand and Collapse, and
 * Ctrl+C copies the texts to the clipboard.
 */
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public class FormMessage : FormBase
    {
        /// <summary>
        /// Read by DetailsText, SetPnlDetailsTextPadding and Expand; written only through the
        /// ExpansionMode setter, which also re-docks the panels.
        /// </summary>
        FormMessageExpansionMode m_expansionMode;

        /// <summary>
        /// Marker stored in btnDetails.Tag. ExpandOrCollapseDetails compares the tag only against
        /// EXPANDED, so any other tag value counts as collapsed.
        /// </summary>
        const string COLLAPSED = "0";
        const string EXPANDED = "1";
        /// <summary>
        /// Upper bound that CalculateLabelWidth puts on the client width when it widens the form
        /// for long text. A panel that is already wider keeps its width.
        /// </summary>
        const int MAX_WIDTH = 800;

        /// <summary>
        /// Backing store for the Icon property below. That property shadows Form.Icon, so assigning
        /// Icon on a FormMessage reference sets only lblIcon and pnlIcon, not the title bar
        /// (ShowIcon is false anyway).
        /// </summary>
        Icon m_icon = null;
        /// <summary>
        /// Form height captured by Expand just before it grows the form. It stays 0 until the first
        /// expansion, so the Collapse call made by the constructor leaves the height alone.
        /// </summary>
        int m_collapsedHeight = 0;

        #region Constructors
        public FormMessage()
        {
            InitializeComponent();
            // The labels must be set before Collapse runs, because Collapse copies
            // DetailsCollapsedLabel onto btnDetails.
            DetailsCollapsedLabel = StringsWin.ShowDetails;
            DetailsExpandedLabel = StringsWin.HideDetails;

            // Puts the details area into its collapsed state and sets btnDetails.Tag.
            // ExpandOrCollapseDetails relies on that tag never being null.
            Collapse();
        }

        public FormMessage(Exception ex) : this()
        {
            // SetError fills the instruction, message and details from the exception. It also sets
            // the caption, the Close button and the error icon.
            SetError(ex, isCloseVisible: true);
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs here rather than in the constructor so that texts, buttons and the icon set
            // after construction are taken into account.
            CalculateSize();

            // Must occur after CalculateSize
            SizeChanged += OnSizeChanged;

            // The size has just changed, so the form is centered again on its final size.
            if (StartPosition == FormStartPosition.CenterScreen) CenterToScreen();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            BtnButton[] visibleButtons = GetVisibleButtons();

            // With exactly one visible button, that button becomes both AcceptButton and
            // CancelButton, so Enter and Esc both answer with it.
            if (visibleButtons.Length == 1)
            {
                AcceptButton = visibleButtons[0];
                CancelButton = visibleButtons[0];
            }

            Button acceptButton = AcceptButton as Button;
            if (acceptButton != null) acceptButton.Focus();

            // For a modeless form, the buttons' DialogResult does not close the window. Instead, a
            // Click handler that calls Close is attached to the cancel button, or, if no cancel
            // button is set, to Close, Cancel or No, in that order of preference.
            if (!Modal)
            {
                Button cancelButton = CancelButton as Button;

                if (cancelButton == null)
                {
                    if (IsCloseVisible == true) cancelButton = btnClose;
                    else if (IsCancelVisible == true) cancelButton = btnCancel;
                    else if (IsNoVisible == true) cancelButton = btnNo;
                }

                if (cancelButton != null) cancelButton.Click += Close;
            }
        }

        /// <summary>
        /// Event-handler overload used only by OnShown. It closes the form through the base Close.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            base.Close();
        }

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }
        #endregion

        #region ShowMessageBox functions
        public static void Show(string instructionText)
        {
            FormMessage form = new FormMessage();
            form.InstructionText = instructionText;
            form.IsOKVisible = true;
            // ShowDialog blocks until the dialog closes. Its result is discarded, so these helpers
            // do not report which button was pressed.
            form.ShowDialog();
        }

        public static void Show(string instructionText, string messageText)
        {
            FormMessage form = new FormMessage();
            form.InstructionText = instructionText;
            form.MessageText = messageText;
            form.IsOKVisible = true;
            form.ShowDialog();
        }

        public static void ShowInformation(string instructionText)
        {
            FormMessage form = new FormMessage();
            form.InstructionText = instructionText;
            form.IsOKVisible = true;
            // Goes through FormMessage.Icon, so the icon appears in the content area and makes
            // pnlIcon visible.
            form.Icon = SystemIcons.Information;
            form.ShowDialog();
        }

        public static void ShowInformation(string instructionText, string caption)
        {
            FormMessage form = new FormMessage();
            form.Caption = caption;
            form.InstructionText = instructionText;
            form.IsOKVisible = true;
            form.Icon = SystemIcons.Information;
            form.ShowDialog();
        }

        public static void ShowWarning(string instructionText, string caption)
        {
            FormMessage form = new FormMessage();
            form.Caption = caption;
            form.InstructionText = instructionText;
            form.IsOKVisible = true;
            form.Icon = SystemIcons.Warning;
            form.ShowDialog();
        }

        public static void ShowError(Exception ex)
        {
            FormMessage form = new FormMessage(ex);
            form.ShowDialog();
        }

        public static void ShowError(string instructionText, Exception ex)
        {
            // The (string) cast selects the (string, string, Exception) overload. A bare null
            // would match both the string and the Exception parameter.
            ShowError(instructionText, (string)null, ex);
        }

        public static void ShowError(string instructionText, string caption = null, string messageText = null)
        {
            FormMessage form = new FormMessage();
            form.InstructionText = instructionText;
            form.MessageText = messageText;
            form.IsCloseVisible = true;
            // An empty or null caption falls back to StringsBiz.Error. Only the Close button is
            // shown.
            if (!string.IsNullOrEmpty(caption)) form.Caption = caption;
            else form.Caption = StringsBiz.Error;
            form.SetIconError();

            form.ShowDialog();
        }

        /// <summary>
        /// Starts from SetError's split of the exception message. A non-empty instructionText
        /// replaces the instruction and clears the message taken from the exception. The details
        /// still hold ex.ToString().
        /// </summary>
        public static void ShowError(string instructionText, string caption, Exception ex)
        {
            FormMessage form = new FormMessage(ex);
            if (!string.IsNullOrEmpty(caption)) form.Caption = caption;
            if (!string.IsNullOrEmpty(instructionText))
            {
                form.InstructionText = instructionText;
                form.MessageText = string.Empty;
            }

            form.ShowDialog();
        }

        /// <summary>
        /// Same as the overload above, but messageText is applied last. For example,
        /// instructionText "Save failed" with an empty messageText leaves the message cleared,
        /// while a non-empty messageText is shown in its place.
        /// </summary>
        public static void ShowError(string instructionText, string caption, string messageText, Exception ex)
        {
            FormMessage form = new FormMessage(ex);
            if (!string.IsNullOrEmpty(caption)) form.Caption = caption;
            if (!string.IsNullOrEmpty(instructionText))
            {
                form.InstructionText = instructionText;
                form.MessageText = string.Empty;
            }
            if (!string.IsNullOrEmpty(messageText)) form.MessageText = messageText;

            form.ShowDialog();
        }
        #endregion

        #region Label Properties

        #region Captions & Text

        /// <summary>
        /// Maps straight onto the window title (Form.Text).
        /// </summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Visibility follows the text, and CalculatePnlMainHeight counts only visible labels. An
        /// empty instruction therefore adds no height.
        /// </summary>
        public string InstructionText
        {
            get { return lblInstructionText.Text; }
            set
            {
                lblInstructionText.Text = value;
                lblInstructionText.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Same rule as InstructionText: null or empty hides the label, so it takes no space in
        /// pnlMain.
        /// </summary>
        public string MessageText
        {
            get { return lblMessageText.Text; }
            set
            {
                lblMessageText.Text = value;
                lblMessageText.Visible = !string.IsNullOrEmpty(value);
            }
        }
        #endregion

        /// <summary>
        /// Throws NullReferenceException for a null ex. The message is split at the earlier of ". "
        /// and "." + NewLine. For example, "Could not open file. Access denied." splits at index
        /// 19, giving the instruction "Could not open file" and the message "Access denied.".
        /// </summary>
        public void SetError(Exception ex, bool isCloseVisible = true)
        {
            int ixInstructionEnd = -1;
            int ixMsg1 = ex.Message.IndexOf(". ");
            int ixMsg2 = ex.Message.IndexOf("." + Environment.NewLine);

            // A separator at index 0 is ignored because the checks require ix > 0. A message
            // starting with ". " is therefore not split.
            if (ixMsg1 > 0) ixInstructionEnd = ixMsg1;
            if (ixMsg2 > 0 && (ixMsg1 <= 0 || ixMsg2 < ixMsg1)) ixInstructionEnd = ixMsg2;
            if (ixInstructionEnd > 0)
            {
                InstructionText = ex.Message.Substring(0, ixInstructionEnd).Trim();
                // Skips two characters. For the newline separator, "." + "\r\n" is three
                // characters, so the message starts with the leftover "\n", and Trim removes it.
                int ixMessageStart = ixInstructionEnd + 2;
                // A separator at the very end, as in "Failed. " (split at 6, start 8, length 8),
                // leaves MessageText unchanged.
                if (ex.Message.Length > ixMessageStart) MessageText = ex.Message.Substring(ixMessageStart).Trim();
            }
            else InstructionText = ex.Message;
            Caption = StringsBiz.Error;
            // A non-empty DetailsText shows the details button and switches the expansion mode
            // from None to Footer.
            DetailsText = ex.ToString();
            IsCloseVisible = true;
            SetIconError();
        }
        #endregion

        #region Details
        /// <summary>
        /// WinForms docks controls from the back of the z-order forward, so the SendToBack sequence
        /// sets the docking order. In Content mode, pnlMain docks at the top, then the footer, line
        /// and buttons dock at the bottom, and pnlDetails fills the space between with the main
        /// background. In the other modes, the buttons, line and footer stack downward under
        /// pnlMain, and the details fill the space below them.
        /// </summary>
        public FormMessageExpansionMode ExpansionMode
        {
            get { return m_expansionMode; }
            set
            {
                m_expansionMode = value;
                if (m_expansionMode == FormMessageExpansionMode.Content)
                {
                    pnlDetails.BackColor = pnlMain.BackColor;
                    pnlButtons.Dock = DockStyle.Bottom;
                    lblLineFooter.Dock = DockStyle.Bottom;
                    pnlFooter.Dock = DockStyle.Bottom;
                    pnlDetails.SendToBack();
                    pnlButtons.SendToBack();
                    lblLineFooter.SendToBack();
                    pnlFooter.SendToBack();
                    pnlMain.SendToBack();
                }
                else
                {
                    pnlDetails.BackColor = pnlButtons.BackColor;
                    pnlButtons.Dock = DockStyle.Top;
                    lblLineFooter.Dock = DockStyle.Top;
                    pnlFooter.Dock = DockStyle.Top;
                    pnlDetails.SendToBack();
                    pnlFooter.SendToBack();
                    lblLineFooter.SendToBack();
                    pnlButtons.SendToBack();
                    pnlMain.SendToBack();
                }
                // Left padding depends on both the mode and the icon's visibility, so it is
                // recomputed on each mode change.
                SetPnlDetailsTextPadding();
            }
        }

        public bool IsDetailsExpanded { get; set; }

        /// <summary>
        /// Button captions used by Collapse and Expand. Changing them takes effect at the next
        /// toggle, not immediately.
        /// </summary>
        public string DetailsCollapsedLabel { get; set; }
        public string DetailsExpandedLabel { get; set; }

        /// <summary>
        /// An empty value hides the details button and forces mode None. A non-empty value only
        /// promotes None to Footer, so a Content mode chosen earlier survives. Setting
        /// ExpansionMode must therefore come before DetailsText for Content to stick.
        /// </summary>
        public string DetailsText
        {
            get { return lblDetails.Text; }
            set
            {
                lblDetails.Text = value;
                if (string.IsNullOrEmpty(value))
                {
                    btnDetails.Visible = false;
                    ExpansionMode = FormMessageExpansionMode.None;
                }
                else
                {
                    btnDetails.Visible = true;
                    if (m_expansionMode == FormMessageExpansionMode.None) ExpansionMode = FormMessageExpansionMode.Footer;
                }
            }
        }

        /// <summary>
        /// In Content mode, the details text is indented by the icon panel's width so it lines up
        /// with the message beside the icon; otherwise it starts at the left edge. Top, right and
        /// bottom padding are kept.
        /// </summary>
        void SetPnlDetailsTextPadding()
        {
            Padding padding = pnlDetailsText.Padding;
            int iconWidth = (pnlIcon.Visible) ? pnlIcon.Width : 0;
            if (m_expansionMode == FormMessageExpansionMode.Content) pnlDetailsText.Padding = new Padding(iconWidth, padding.Top, padding.Right, padding.Bottom);
            else pnlDetailsText.Padding = new Padding(0, padding.Top, padding.Right, padding.Bottom);
        }
        #endregion

        #region Footer
        /// <summary>
        /// The separator line, the label and the panel are shown or hidden together. A
        /// whitespace-only text still counts as non-empty here.
        /// </summary>
        public string FooterText
        {
            get { return lblFooter.Text; }
            set
            {
                lblFooter.Text = value;
                if (string.IsNullOrEmpty(value))
                {
                    lblLineFooter.Visible = false;
                    lblFooter.Visible = false;
                    pnlFooter.Visible = false;
                }
                else
                {
                    pnlFooter.Visible = true;
                    lblLineFooter.Visible = true;
                    lblFooter.Visible = true;
                }
            }
        }
        #endregion

        #region Icon
        /// <summary>
        /// A null icon clears the image and hides pnlIcon, which removes the left indent the icon
        /// column gives the texts.
        /// </summary>
        public Icon Icon
        {
            get { return m_icon; }
            set
            {
                m_icon = value;
                if (value == null)
                {
                    lblIcon.Image = null;
                }
                else lblIcon.Image = value.ToBitmap();
                pnlIcon.Visible = (value != null);
            }
        }

        public void SetIconError()
        {
            Icon = SystemIcons.Error;
        }

        public void SetIconWarning()
        {
            Icon = SystemIcons.Warning;
        }

        public void SetIconInformation()
        {
            Icon = SystemIcons.Information;
        }
        #endregion

        #region Buttons
        public bool IsOKVisible
        {
            get { return btnOK.Visible; }
            set { btnOK.Visible = value; }
        }

        public bool IsYesVisible
        {
            get { return btnYes.Visible; }
            set { btnYes.Visible = value; }
        }

        public bool IsNoVisible
        {
            get { return btnNo.Visible; }
            set { btnNo.Visible = value; }
        }

        public bool IsRetryVisible
        {
            get { return btnRetry.Visible; }
            set { btnRetry.Visible = value; }
        }

        public bool IsCancelVisible
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        public bool IsCloseVisible
        {
            get { return btnClose.Visible; }
            set { btnClose.Visible = value; }
        }

        /// <summary>
        /// Enum values without a case leave AcceptButton unchanged. The designer default is btnOK,
        /// and OnShown overrides this when only one button is visible.
        /// </summary>
        public void SetAcceptButton(FormMessageStandardButton button)
        {
            switch (button)
            {
                case FormMessageStandardButton.OK:
                    AcceptButton = btnOK;
                    break;
                case FormMessageStandardButton.Yes:
                    AcceptButton = btnYes;
                    break;
                case FormMessageStandardButton.No:
                    AcceptButton = btnNo;
                    break;
                case FormMessageStandardButton.Retry:
                    AcceptButton = btnRetry;
                    break;
                case FormMessageStandardButton.Cancel:
                    AcceptButton = btnCancel;
                    break;
                case FormMessageStandardButton.Close:
                    AcceptButton = btnClose;
                    break;
            }
        }

        /// <summary>
        /// Only No, Cancel and Close can become the cancel button; any other value leaves
        /// CancelButton unchanged.
        /// </summary>
        public void SetCancelButton(FormMessageStandardButton button)
        {
            switch (button)
            {
                case FormMessageStandardButton.No:
                    CancelButton = btnNo;
                    break;
                case FormMessageStandardButton.Cancel:
                    CancelButton = btnCancel;
                    break;
                case FormMessageStandardButton.Close:
                    CancelButton = btnClose;
                    break;
            }
        }

        /// <summary>
        /// A value that matches no case changes no button text.
        /// </summary>
        public void SetButtonText(FormMessageStandardButton button, string text)
        {
            Button btn = null;
            switch (button)
            {
                case FormMessageStandardButton.OK:
                    btn = btnOK;
                    break;
                case FormMessageStandardButton.Yes:
                    btn = btnYes;
                    break;
                case FormMessageStandardButton.No:
                    btn = btnNo;
                    break;
                case FormMessageStandardButton.Retry:
                    btn = btnRetry;
                    break;
                case FormMessageStandardButton.Cancel:
                    btn = btnCancel;
                    break;
                case FormMessageStandardButton.Close:
                    btn = btnClose;
                    break;
            }
            if (btn != null) btn.Text = text;
        }

        /// <summary>
        /// Used by OnShown only to detect the single-button case, so the order of the list does not
        /// matter there.
        /// </summary>
        BtnButton[] GetVisibleButtons()
        {
            List<BtnButton> buttons = new List<BtnButton>();
            if (IsOKVisible) buttons.Add(btnOK);
            if (IsYesVisible) buttons.Add(btnYes);
            if (IsNoVisible) buttons.Add(btnNo);
            if (IsRetryVisible) buttons.Add(btnRetry);
            if (IsCancelVisible) buttons.Add(btnCancel);
            if (IsCloseVisible) buttons.Add(btnClose);

            return buttons.ToArray();
        }
        #endregion

        #region Footer CheckBox
        public bool IsFooterCheckBoxChecked
        {
            get { return chkCheckBox.Checked; }
            set { chkCheckBox.Checked = value; }
        }

        public string FooterCheckBoxText
        {
            get { return chkCheckBox.Text; }
            set
            {
                chkCheckBox.Text = value;
                chkCheckBox.Visible = !string.IsNullOrEmpty(value);
            }
        }
        #endregion

        #region Expand/Collapse
        /// <summary>
        /// While collapsed after an expansion, the stored height is restored and MaximumSize is
        /// pinned to the current Size, so the user cannot enlarge the form. Until the first
        /// expansion, m_collapsedHeight is 0 and the size is left to CalculateSize.
        /// </summary>
        void Collapse()
        {
            pnlDetails.Height = 0;
            if (m_collapsedHeight > 0)
            {
                Height = m_collapsedHeight;
                MaximumSize = Size;
            }
            lblLineDetails.Visible = false;
            btnDetails.Image = Properties.Resources.Expand16;
            btnDetails.Text = DetailsCollapsedLabel;
            btnDetails.Tag = COLLAPSED;
        }

        /// <summary>
        /// Clears MaximumSize so the form can grow, and remembers the current height for Collapse.
        /// The growth is the bottom of lblDetails inside pnlDetailsText, for example 12 + 200 =
        /// 212. It is clamped to the working-area height minus two frame borders minus the form's
        /// top.
        /// </summary>
        void Expand()
        {
            SetPnlDetailsTextPadding();
            SetLblDetailsMaximumSize();
            MaximumSize = Size.Empty;
            m_collapsedHeight = Height;

            int desiredHeight = lblDetails.Location.Y + lblDetails.Height;
            if (m_expansionMode == FormMessageExpansionMode.Content) lblLineDetails.Visible = false;
            else lblLineDetails.Visible = true;

            btnDetails.Image = Properties.Resources.Collapse16;
            btnDetails.Text = this.DetailsExpandedLabel;

            int currentHeight = Height;
            int newHeight = currentHeight + desiredHeight;
            Screen screen = FormExtensions.GetScreen(this);
            int screenHeight = screen.WorkingArea.Height -
                              SystemInformation.FixedFrameBorderSize.Height * 2 -
                              this.Location.Y;

            // Example: a height of 180 grows to 392. With a working area of 1040, borders of 3 and
            // the form at Y = 700, the limit is 1040 - 6 - 700 = 334, so Height becomes 334 and
            // the details panel scrolls.
            if (newHeight <= screenHeight) Height = newHeight;
            else
            {
                desiredHeight = screenHeight - currentHeight;
                Height = screenHeight;
            }

            btnDetails.Tag = EXPANDED;
        }

        /// <summary>
        /// Handler for btnDetails.Click. The tag set by Collapse or Expand decides the direction.
        /// </summary>
        void ExpandOrCollapseDetails(object sender, EventArgs e)
        {
            if (btnDetails.Tag.ToString() == EXPANDED) Collapse();
            else Expand();
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns toolTip, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every button, the icon panel, the footer and the check box start
        /// hidden, and the Show helpers or callers make them visible. Each button's DialogResult
        /// closes a modal dialog with that result; Close and Cancel both return Cancel. The order
        /// in which panels are added to Controls sets the initial docking order that ExpansionMode
        /// later rearranges.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblIcon = new System.Windows.Forms.LblLabel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.chkCheckBox = new System.Windows.Forms.ChkCheckBox();
            this.btnDetails = new System.Windows.Forms.BtnButton();
            this.btnClose = new System.Windows.Forms.BtnButton();
            this.btnOK = new System.Windows.Forms.BtnButton();
            this.btnCancel = new System.Windows.Forms.BtnButton();
            this.btnRetry = new System.Windows.Forms.BtnButton();
            this.btnYes = new System.Windows.Forms.BtnButton();
            this.btnNo = new System.Windows.Forms.BtnButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblMessageText = new System.Windows.Forms.LblLabel();
            this.lblInstructionText = new System.Windows.Forms.LblHeadingMed();
            this.pnlIcon = new System.Windows.Forms.Panel();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnlDetailsText = new System.Windows.Forms.Panel();
            this.lblDetails = new System.Windows.Forms.LblLabel();
            this.lblLineDetails = new System.Windows.Forms.LblLine();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblFooter = new System.Windows.Forms.LblLabel();
            this.lblLineFooter = new System.Windows.Forms.LblLine();
            this.pnlButtons.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlIcon.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlDetailsText.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // lblIcon
            this.lblIcon.Location = new System.Drawing.Point(24, 3);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(32, 32);
            this.lblIcon.TabIndex = 0;
            // pnlButtons
            this.pnlButtons.Controls.Add(this.chkCheckBox);
            this.pnlButtons.Controls.Add(this.btnDetails);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnRetry);
            this.pnlButtons.Controls.Add(this.btnYes);
            this.pnlButtons.Controls.Add(this.btnNo);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 193);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.pnlButtons.Size = new System.Drawing.Size(674, 41);
            this.pnlButtons.TabIndex = 2;
            // chkCheckBox
            this.chkCheckBox.AutoSize = true;
            this.chkCheckBox.Location = new System.Drawing.Point(118, 9);
            this.chkCheckBox.Name = "chkCheckBox";
            this.chkCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chkCheckBox.TabIndex = 0;
            this.chkCheckBox.UseVisualStyleBackColor = true;
            this.chkCheckBox.Visible = false;
            // btnDetails
            this.btnDetails.Image = global::Dravidor.Windows.Properties.Resources.Collapse16;
            this.btnDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetails.IsLightweight = true;
            this.btnDetails.Location = new System.Drawing.Point(12, 6);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(100, 23);
            this.btnDetails.TabIndex = 11;
            this.btnDetails.Text = "Show &details";
            this.btnDetails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetails.Visible = false;
            this.btnDetails.Click += new System.EventHandler(this.ExpandOrCollapseDetails);
            // btnClose
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(587, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Visible = false;
            // btnOK
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(182, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(506, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            // btnRetry
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRetry.Location = new System.Drawing.Point(425, 6);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(75, 23);
            this.btnRetry.TabIndex = 3;
            this.btnRetry.Text = "&Retry";
            this.btnRetry.Visible = false;
            // btnYes
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(263, 6);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "&Yes";
            this.btnYes.Visible = false;
            // btnNo
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(344, 6);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "&No";
            this.btnNo.Visible = false;
            // pnlMain
            this.pnlMain.BackColor = System.Drawing.SystemColors.Window;
            this.pnlMain.Controls.Add(this.lblMessageText);
            this.pnlMain.Controls.Add(this.lblInstructionText);
            this.pnlMain.Controls.Add(this.pnlIcon);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.pnlMain.Size = new System.Drawing.Size(674, 140);
            this.pnlMain.TabIndex = 0;
            // lblMessageText
            this.lblMessageText.AutoSize = true;
            this.lblMessageText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessageText.Location = new System.Drawing.Point(60, 51);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Padding = new System.Windows.Forms.Padding(9, 0, 9, 18);
            this.lblMessageText.Size = new System.Drawing.Size(18, 33);
            this.lblMessageText.TabIndex = 1;
            this.lblMessageText.UseMnemonic = false;
            this.lblMessageText.Visible = false;
            // lblInstructionText
            this.lblInstructionText.AutoSize = true;
            this.lblInstructionText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInstructionText.Location = new System.Drawing.Point(60, 12);
            this.lblInstructionText.Name = "lblInstructionText";
            this.lblInstructionText.Padding = new System.Windows.Forms.Padding(8, 0, 9, 18);
            this.lblInstructionText.Size = new System.Drawing.Size(17, 39);
            this.lblInstructionText.TabIndex = 0;
            this.lblInstructionText.UseMnemonic = false;
            this.lblInstructionText.Visible = false;
            // pnlIcon
            this.pnlIcon.Controls.Add(this.lblIcon);
            this.pnlIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlIcon.Location = new System.Drawing.Point(0, 12);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Padding = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.pnlIcon.Size = new System.Drawing.Size(60, 128);
            this.pnlIcon.TabIndex = 0;
            this.pnlIcon.Visible = false;
            // pnlDetails
            this.pnlDetails.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDetails.Controls.Add(this.pnlDetailsText);
            this.pnlDetails.Controls.Add(this.lblLineDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 140);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(674, 53);
            this.pnlDetails.TabIndex = 1;
            // pnlDetailsText
            this.pnlDetailsText.AutoScroll = true;
            this.pnlDetailsText.Controls.Add(this.lblDetails);
            this.pnlDetailsText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailsText.Location = new System.Drawing.Point(0, 1);
            this.pnlDetailsText.Name = "pnlDetailsText";
            this.pnlDetailsText.Padding = new System.Windows.Forms.Padding(60, 12, 0, 0);
            this.pnlDetailsText.Size = new System.Drawing.Size(674, 52);
            this.pnlDetailsText.TabIndex = 3;
            // lblDetails
            this.lblDetails.AutoSize = true;
            this.lblDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDetails.Location = new System.Drawing.Point(60, 12);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Padding = new System.Windows.Forms.Padding(9, 0, 9, 12);
            this.lblDetails.Size = new System.Drawing.Size(18, 27);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.UseMnemonic = false;
            // lblLineDetails
            this.lblLineDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineDetails.Location = new System.Drawing.Point(0, 0);
            this.lblLineDetails.Name = "lblLineDetails";
            this.lblLineDetails.Size = new System.Drawing.Size(674, 1);
            this.lblLineDetails.TabIndex = 0;
            this.lblLineDetails.Visible = false;
            // pnlFooter
            this.pnlFooter.Controls.Add(this.lblFooter);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 235);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.pnlFooter.Size = new System.Drawing.Size(674, 36);
            this.pnlFooter.TabIndex = 3;
            this.pnlFooter.Visible = false;
            // lblFooter
            this.lblFooter.AutoSize = true;
            this.lblFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFooter.Location = new System.Drawing.Point(0, 12);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Padding = new System.Windows.Forms.Padding(9, 0, 9, 12);
            this.lblFooter.Size = new System.Drawing.Size(18, 27);
            this.lblFooter.TabIndex = 4;
            // lblLineFooter
            this.lblLineFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLineFooter.Location = new System.Drawing.Point(0, 234);
            this.lblLineFooter.Name = "lblLineFooter";
            this.lblLineFooter.Size = new System.Drawing.Size(674, 1);
            this.lblLineFooter.TabIndex = 5;
            this.lblLineFooter.Visible = false;
            // FormMessage
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(674, 271);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblLineFooter);
            this.Controls.Add(this.pnlFooter);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlIcon.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetailsText.ResumeLayout(false);
            this.pnlDetailsText.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.ResumeLayout(false);
        }


        #region Copy to clipboard with Ctrl+C
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Requires Control alone, so Ctrl+Shift+C does not copy. The instruction, message and
            // details are joined in that order, with blank-line separators between non-empty
            // parts.
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    StringBuilder copyToClipboard = new StringBuilder();
                    copyToClipboard.AppendLineIfNotEmpty(InstructionText);
                    copyToClipboard.AppendLineIfStringBuilderIsNotEmpty();

                    copyToClipboard.AppendLineIfNotEmpty(MessageText);
                    copyToClipboard.AppendLineIfStringBuilderIsNotEmpty();

                    copyToClipboard.AppendLineIfNotEmpty(DetailsText);

                    Clipboard.SetText(copyToClipboard.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Resets to a minimal 320-wide client area (a 60-pixel pnlMain plus the buttons) and lets
        /// each step only grow it. Buttons are laid out first, because they may widen the form
        /// before the label widths are checked. Min and Max Size are then fixed, and only Expand
        /// lifts the maximum.
        /// </summary>
        private void CalculateSize()
        {
            pnlMain.Height = 60;

            ClientSize = new System.Drawing.Size(320, pnlMain.Height + pnlButtons.Height);
            ArrangeControls();
            CalculateTextWidths();

            MinimumSize = Size;
            MaximumSize = Size;
        }

        private void ArrangeControls()
        {
            // Details button
            if (btnDetails.Visible) AutoSizeButton(btnDetails);

            // CheckBox in pnlButtons
            if (chkCheckBox.Visible)
            {
                // check if the form has a details button
                if (btnDetails.Visible)
                {
                    // put the chkCheckBox below the details button and adjust the bottom padding of pnlButtons
                    int marginBox = btnDetails.Margin.Bottom + chkCheckBox.Margin.Top;
                    // Places the check box one margin gap below the details button. For example, Y
                    // 6 + height 23 + margins 3 + 3 gives a yBox of 35.
                    int yBox = btnDetails.Location.Y + btnDetails.Height + marginBox;
                    int oldPnlButtonsHeight = pnlButtons.Height;

                    chkCheckBox.Location = new Point(btnDetails.Location.X, yBox);

                    // Continuing the example: 35 + 14 + 12 - 4 = 57, so pnlButtons grows from 41
                    // to 57 and the form grows by 16.
                    int newPnlButtonsHeight = yBox + chkCheckBox.Height + pnlButtons.Padding.Bottom - 4; // VisualStyles are on and off have tweaked the margins so it stil hits the edges...

                    pnlButtons.Height = newPnlButtonsHeight;
                    Height += newPnlButtonsHeight - oldPnlButtonsHeight;
                }
                else
                {
                    // The form doesn't have a details button so we can be positioned at the left pos of Details
                    chkCheckBox.Location = new Point(btnDetails.Location.X, chkCheckBox.Location.Y);
                }
            }
            ArrangeStandardButtons();
        }

        private void ArrangeStandardButtons()
        {
            List<Button> buttons = GetStandardButtonsRightToLeft();
            ArrangeButtons(buttons);
        }

        /// <summary>
        /// Lays buttons out from the right edge leftwards. The first button sits flush against the
        /// padding; each later one leaves its own Margin.Right plus the previous button's
        /// Margin.Left. For example, with an inner right edge at 308 and 75-wide buttons with
        /// margins of 3: Close goes at 233 and Cancel at 155.
        /// </summary>
        private void ArrangeButtons(List<Button> buttons)
        {
            foreach (Button button in buttons)
            {
                AutoSizeButton(button);
            }

            int minimumX = GetButtonsMinimumX();
            int maximumX = pnlButtons.Width - pnlButtons.Padding.Right;
            int xButtonStart = maximumX;
            int mustAddButtonWidth = 0;

            for (int ixButton = 0; ixButton < buttons.Count; ixButton++)
            {
                Button button = buttons[ixButton];
                int xButton = xButtonStart - button.Width;

                if (xButtonStart != maximumX) xButton = xButton - button.Margin.Right;
                button.Location = new Point(xButton, button.Location.Y);
                // Right anchoring makes the buttons move with the edge when Width grows
                // afterwards.
                button.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                xButtonStart = xButton - button.Margin.Left;

                // Positions decrease along the list, so the last overflow measured is the largest.
                // The form is widened by that amount.
                if (xButton < minimumX) mustAddButtonWidth = minimumX - xButton;
            }

            Width += mustAddButtonWidth;
        }

        /// <summary>
        /// Leftmost x the standard buttons may occupy: just past the wider of the details button
        /// and the check box, plus margins. If neither is visible, it is the details button's X (12
        /// by design).
        /// </summary>
        int GetButtonsMinimumX()
        {
            int buttonX = btnDetails.Location.X;
            if (!btnDetails.Visible && !chkCheckBox.Visible) return buttonX;

            // Properties of both controls are the same -> take only one
            int margins = btnDetails.Margin.Left + btnDetails.Margin.Right;

            // only details button or checkbox -> return one of them
            if (btnDetails.Visible && !chkCheckBox.Visible) return buttonX + btnDetails.Width + margins;
            else if (!btnDetails.Visible && chkCheckBox.Visible) return buttonX + chkCheckBox.Width + margins;

            // both are visible -> return the bigger width of both
            int maxWidth = btnDetails.Width;
            if (chkCheckBox.Width > maxWidth) maxWidth = chkCheckBox.Width;
            return buttonX + maxWidth + margins;
        }

        /// <summary>
        /// Right-to-left order, so the buttons read OK, Yes, No, Retry, Cancel, Close from left to
        /// right.
        /// </summary>
        List<Button> GetStandardButtonsRightToLeft()
        {
            List<Button> buttons = new List<Button>();
            if (IsCloseVisible) buttons.Add(btnClose);
            if (IsCancelVisible) buttons.Add(btnCancel);
            if (IsRetryVisible) buttons.Add(btnRetry);
            if (IsNoVisible) buttons.Add(btnNo);
            if (IsYesVisible) buttons.Add(btnYes);
            if (IsOKVisible) buttons.Add(btnOK);
            return buttons;
        }

        /// <summary>
        /// Briefly enables GrowOnly auto-sizing to fit the text, then freezes that width. Because
        /// of GrowOnly, a button never becomes narrower than its designed width. The original
        /// height is restored.
        /// </summary>
        void AutoSizeButton(Button button)
        {
            int height = button.Height;
            button.AutoSizeMode = AutoSizeMode.GrowOnly;
            button.AutoSize = true;
            int width = button.Width;
            button.AutoSize = false;
            button.Width = width;
            button.Height = height;
        }

        void CalculateTextWidths()
        {
            // InstructionText
            CalculateLabelWidth(lblInstructionText, pnlMain);

            // MessageText
            CalculateLabelWidth(lblMessageText, pnlMain);

            // FooterText
            if (pnlFooter.Visible)
            {
                // The initial ClientSize left no room for the footer. Zeroing its height makes
                // CalculatePnlFooterHeight add the footer's full height to the form.
                pnlFooter.Height = 0;
                CalculateLabelWidth(lblFooter, pnlFooter);
            }

            // Heights are computed after the widths, because wrapping to a new maximum width
            // changes the auto-sized label heights.
            CalculatePnlMainHeight();
            CalculatePnlFooterHeight();
        }

        /// <summary>
        /// Uses the label's auto-sized single-line width. For example, with label X 60, width 900
        /// and no right padding, 960 exceeds 800, so the client width becomes 800 and the label
        /// wraps at 740. A right edge of 500 instead widens the form to 500 with no wrapping.
        /// </summary>
        void CalculateLabelWidth(Label label, Panel panel)
        {
            int xText = panel.Location.X + label.Location.X;
            int textRightX = xText + label.Width + panel.Padding.Right;

            if (textRightX > panel.Width)
            {
                // have to calculate a new width
                Size applicationClientSize = this.ClientSize;
                int newWidth;
                if (textRightX > MAX_WIDTH)
                {
                    if (panel.Width < MAX_WIDTH) newWidth = MAX_WIDTH;
                    else newWidth = panel.Width;
                }
                else newWidth = textRightX;

                label.MaximumSize = new Size(newWidth - xText - panel.Padding.Right, 0);
                ClientSize = new Size(newWidth, applicationClientSize.Height);
            }
        }

        /// <summary>
        /// Sums the panel padding and the visible label heights, and grows pnlMain and the form by
        /// the same difference. pnlMain is never shrunk. For example, 12 + 39 + 33 = 84 against 60
        /// adds 24.
        /// </summary>
        void CalculatePnlMainHeight()
        {
            Padding mainPadding = pnlMain.Padding;
            int mainHeight = mainPadding.Top + mainPadding.Bottom;
            if (lblInstructionText.Visible) mainHeight = mainHeight + lblInstructionText.Height;
            if (lblMessageText.Visible) mainHeight = mainHeight + lblMessageText.Height;

            if (pnlMain.Height < mainHeight)
            {
                int oldHeight = mainHeight - pnlMain.Height;
                pnlMain.Height += oldHeight;
                Height += oldHeight;
            }
        }

        /// <summary>
        /// A blank or whitespace-only footer adds nothing; the latter stays visible at the zero
        /// height CalculateTextWidths gave it. Otherwise, the footer is resized to padding plus
        /// label height, and the one-pixel separator line is added to the form height.
        /// </summary>
        void CalculatePnlFooterHeight()
        {
            if (string.IsNullOrEmpty(FooterText)) return;
            if (FooterText.Trim() == string.Empty) return;

            Padding footerPadding = pnlFooter.Padding;
            int height = footerPadding.Top + lblFooter.Height + footerPadding.Bottom;
            if (pnlFooter.Height != height)
            {
                int newHeight = height - pnlFooter.Height;
                pnlFooter.Height += newHeight;
                Height += newHeight;
            }
            Height += lblLineFooter.Height;
        }

        /// <summary>
        /// Subscribed only after CalculateSize, so it keeps the labels' wrap widths in step with
        /// later resizes, such as Expand, without undoing the widths CalculateLabelWidth set.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e)
        {
            // Set the maximum label sizes for correct multilining. Without these settings, multilining seems
            // to work, but a vertical scollbar appears & the form width cannot be changed by the user.
            int maximumWidth = pnlMain.Width - lblInstructionText.Location.X;
            lblInstructionText.MaximumSize = new Size(maximumWidth, 0);

            maximumWidth = pnlMain.Width - lblMessageText.Location.X;
            lblMessageText.MaximumSize = new Size(maximumWidth, 0);

            // FooterText sets visible to false when text is null... no need to check if lblFooter is visible
            maximumWidth = pnlFooter.Width - lblFooter.Location.X;
            lblFooter.MaximumSize = new Size(maximumWidth, 0);

            // Text in a ScrollableTextControl needs more space when vertical scroll bar is active, so remove the width of the scroll bar
            SetLblDetailsMaximumSize();
        }

        /// <summary>
        /// Always reserves the scroll bar's width, whether or not the bar is shown. For example,
        /// 674 - 60 - 17 leaves 597 for the text.
        /// </summary>
        void SetLblDetailsMaximumSize()
        {
            int maximumWidth = pnlDetails.Width - lblDetails.Location.X - SystemInformation.VerticalScrollBarWidth;
            lblDetails.MaximumSize = new Size(maximumWidth, 0);
        }

        /// <summary>
        /// Protected, unlike the other controls, so derived forms can reach the button panel.
        /// </summary>
        protected System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.LblLabel lblIcon;
        private System.Windows.Forms.Panel pnlIcon;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.BtnButton btnDetails;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.LblHeadingMed lblInstructionText;
        private System.Windows.Forms.LblLabel lblMessageText;
        private System.Windows.Forms.BtnButton btnOK;
        private System.Windows.Forms.BtnButton btnYes;
        private System.Windows.Forms.BtnButton btnNo;
        private System.Windows.Forms.BtnButton btnRetry;
        private System.Windows.Forms.BtnButton btnCancel;
        private System.Windows.Forms.BtnButton btnClose;
        private System.Windows.Forms.LblLabel lblDetails;
        private System.Windows.Forms.LblLine lblLineDetails;
        private System.Windows.Forms.ChkCheckBox chkCheckBox;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.LblLine lblLineFooter;
        private System.Windows.Forms.LblLabel lblFooter;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel pnlDetailsText;

        private System.ComponentModel.IContainer components = null;
    }
}
