#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dravidor.Business;

#endregion

namespace Dravidor.Windows.Base
{
    /// <summary>
    ///   Base form for all dialog forms.
    /// </summary>
    public class FormBaseDialog : FormBase, IHasCtlStatus
    {
        #region Fields

        private DateTime m_onShownDate;

        /// <summary>
        ///   OK/Cancel/Apply background images registered by product name.
        /// </summary>
        private static Dictionary<string, Image> s_images = new Dictionary<string, Image>();

        #endregion

        #region Constructor

        /// <summary>
        ///   Constructor - Initializes a new instance of the FormBaseDialog class.
        /// </summary>
        public FormBaseDialog()
        {
            InitializeComponent();
            // UseCtlStatus is virtual and is called from the base constructor, so an override runs
            // before the derived class's own constructor and field initialisers.
            if (UseCtlStatus)
                AddCtlStatus();
            // The image is chosen from RegisteredProductName at construction time, so images
            // registered later only apply to dialogs created after registration.
            SetRegisteredOKCancelApplyBackgroundImage();
        }

        #endregion

        #region Event Overrides

        /// <summary>
        ///   OnShown override, fixes the OK button size and records when the form was shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // In the designer, the button size is left alone and no timestamp is recorded.
            if (this.DesignMode)
                return;
            SetBtnOKSize();
            // This timestamp is the reference point for the Enter-key delay in OnKeyUp, so it must
            // be set after the form is actually shown, not in the constructor.
            m_onShownDate = DateTime.Now;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///   Gets or sets whether the OK button is enabled.
        /// </summary>
        protected bool OKEnabled
        {
            get
            {
                return btnOK.Enabled;
            }
            set
            {
                btnOK.Enabled = value;
            }
        }

        /// <summary>
        ///   Gets or sets whether the Cancel button is enabled.
        /// </summary>
        protected bool CancelEnabled
        {
            get
            {
                return btnCancel.Enabled;
            }
            set
            {
                btnCancel.Enabled = value;
            }
        }

        /// <summary>
        ///   Gets or sets whether the Apply button is enabled.
        /// </summary>
        protected bool ApplyEnabled
        {
            get
            {
                return btnApply.Enabled;
            }
            set
            {
                btnApply.Enabled = value;
            }
        }

        /// <summary>
        ///   Gets or sets whether the Apply button is visibled.
        /// </summary>
        protected bool ApplyVisible
        {
            get
            {
                return btnApply.Visible;
            }
            set
            {
                btnApply.Visible = value;
                // The Cancel spacer separates Cancel from Apply, so it is shown and hidden along
                // with Apply. An extra 6 px gap would otherwise remain.
                lblSpacerCancel.Visible = value;
            }
        }

        /// <summary>
        ///   Set Cancel button text to "Close" and hides the OK/Cancel/Apply buttons.
        /// </summary>
        protected void SetCancelTextToCloseAndHideOKApply()
        {
            // Done once
            if (btnCancel.Text.Contains(StringsBiz.Close))
                return;

            // Update Cancel button text and hide OK buttons
            btnCancel.Text = "&" + StringsBiz.Close;
            // The widths subtracted below are the controls' Width values, which do not change when
            // they are hidden. This method and SetCancelTextToCancelAndShowOKApply must therefore
            // be called alternately. The Contains guard stops repeated calls from shrinking the
            // panel twice.
            btnOK.Visible = false;
            btnApply.Visible = false;
            lblSpacerOK.Visible = false;
            lblSpacerCancel.Visible = false;

            // Update pnlOKCancelApply width
            pnlOKCancelApply.Width = pnlOKCancelApply.Width - btnOK.Width - btnApply.Width - lblSpacerOK.Width -
                                     lblSpacerCancel.Width;
        }

        /// <summary>
        ///   Sets Cancel button text to "Cancel" and shows the OK/Cancel/Apply buttons.
        /// </summary>
        protected void SetCancelTextToCancelAndShowOKApply()
        {
            // Done once
            if (btnCancel.Text.Contains(StringsWin.Cancel))
                return;

            // Update Cancel button text and show OK buttons
            btnCancel.Text = "&" + StringsWin.Cancel;
            // This adds back exactly the widths removed by SetCancelTextToCloseAndHideOKApply.
            // Calling it when the buttons were never hidden would widen the panel past its
            // designed size, and the Contains guard only prevents this while the text still holds
            // Cancel. Apply and its spacer are shown here even if the dialog had them hidden.
            btnOK.Visible = true;
            btnApply.Visible = true;
            lblSpacerOK.Visible = true;
            lblSpacerCancel.Visible = true;

            // Update pnlOKCancelApply width
            pnlOKCancelApply.Width = pnlOKCancelApply.Width + btnOK.Width + btnApply.Width + lblSpacerOK.Width +
                                     lblSpacerCancel.Width;
        }

        /// <summary>
        ///   Gets the width that the OK/Cancel/Apply buttons occupy (taking into account visibility).
        /// </summary>
        /// <param name="includePaddingX2"> Whether to include the right padding x 2. </param>
        protected int GetOKCancelApplyWidth(bool includePaddingX2)
        {
            // The Cancel button and the OK spacer are always counted, even when hidden. Only Apply
            // is conditional. With the default sizes this gives 75+75+6 = 156, plus 75+6 = 237
            // when Apply is visible, plus 12*2 = 24 with padding.
            int width = btnOK.Width + btnCancel.Width + lblSpacerOK.Width;
            if (btnApply.Visible)
                width = width + btnApply.Width + lblSpacerCancel.Width;
            if (includePaddingX2)
                width = width + pnlOKCancelApply.Padding.Right*2;
            return width;
        }

        /// <summary>
        ///   Use 6px padding instead of the default 12px padding. Used when only the OK button is visible.
        /// </summary>
        protected void Use6pxPadding()
        {
            // This assumes the designer padding of 12 is still in place. Calling it twice would
            // shrink the panel and the bottom area by another 6 px each time.
            pnlOKCancelApply.Padding = new Padding(0, 0, 6, 6);
            pnlOKCancelApply.Width -= 6;
            pnlBottomBaseDialog.Height -= 6;
        }

        /// <summary>
        ///   Sets OK/Cancel/Apply button background colours.
        /// </summary>
        protected void SetButtonsBackColour(Color colour)
        {
            btnOK.BackColor = colour;
            btnCancel.BackColor = colour;
            btnApply.BackColor = colour;
        }

        /// <summary>
        ///   Sets AcceptButton to OK.  Default is OK so only need to call this to reset a positive result.  Call in form's
        /// constructor.
        /// </summary>
        public void SetAcceptButtonOK()
        {
            AcceptButton = btnOK;
        }

        /// <summary>
        ///   Sets OK button text.
        /// </summary>
        public void SetOKButtonText(string text)
        {
            btnOK.Text = text;
        }

        /// <summary>
        ///   Sets Cancel button text.
        /// </summary>
        public void SetCancelButtonText(string text)
        {
            btnCancel.Text = text;
        }

        /// <summary>
        ///   Hide the OK/Cancel/Apply button panel.
        /// </summary>
        protected void HidePnlOKCancelApply()
        {
            pnlOKCancelApply.Visible = false;
        }

        /// <summary>
        ///   Override to implement logic to run before closing the form.
        /// </summary>
        /// <returns>
        ///   False to continue closing, true to abort closure of the form.
        /// </returns>
        /// <remarks>
        ///   Dialog forms should never have to override this, only if returning something other than OK. If creating a
        /// non-visible static instance of the dialog
        /// for later reuse, it may be necessary to reset any visual component values to get out of "resume" state.
        /// </remarks>
        protected virtual Task OKAsync()
        {
            // The OK button's designer DialogResult already closes a modal dialog. Setting it
            // again here and calling Close also covers calls from OnKeyUp and from forms shown
            // modelessly.
            DialogResult = DialogResult.OK;
            Close();
            // The returned Task carries no result to callers here. The click handlers only await
            // it.
            return Task.FromResult(false);
        }

        /// <summary>
        ///   Override to implement logic to run before closing the form.
        /// </summary>
        /// <returns>
        ///   False to continue closing, true to abort closure of the form.
        /// </returns>
        /// <remarks>
        ///   Dialog forms should never have to override this, only if returning something other than Cancel. If creating a
        /// non-visible static instance of the dialog
        /// for later reuse, it may be necessary to reset any visual component values to get out of "resume" state.
        /// </remarks>
        protected virtual Task CancelAsync()
        {
            DialogResult = DialogResult.Cancel;
            Close();
            return Task.FromResult(false);
        }

        /// <summary>
        ///   Override to implement logic to run when Apply button is clicked.
        /// </summary>
        protected virtual Task ApplyAsync()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// This handler is async void because WinForms event handlers must return void. An
        /// exception thrown by an override of OKAsync is raised on the UI thread rather than to a
        /// caller.
        /// </summary>
        private async void OK(object sender,
                              EventArgs e)
        {
            await OKAsync();
        }

        private async void Cancel(object sender,
                                  EventArgs e)
        {
            await CancelAsync();
        }

        private async void Apply(object sender,
                                 EventArgs e)
        {
            await ApplyAsync();
        }

        /// <summary>
        ///   Set the OK button text and adjust the button width.
        /// </summary>
        /// <param name="text">Text for the OK button.</param>
        protected void SetOKText(string text)
        {
            // GrowOnly lets the button widen for longer text but never shrink below its designer
            // MinimumSize of 75x23.
            btnOK.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnOK.AutoSize = true;
            btnOK.Text = text;
        }

        /// <summary>
        ///   Set the OK button control size.  Call from OnShown override.
        /// </summary>
        private void SetBtnOKSize()
        {
            // This tests the form's AutoSize, not the button's. When the form auto-sizes, the
            // width the OK button has grown to is frozen and AutoSize is switched off, so later
            // layout passes keep the button at that width.
            if (!AutoSize)
                return;
            int width = btnOK.Width;
            btnOK.AutoSize = false;
            btnOK.Size = new Size(width,
                                  btnOK.Height);
        }

        /// <summary>
        ///   Set the Cancel button text back to Cancel.
        /// </summary>
        protected void SetCancelTextCancel()
        {
            // If SetCancelText has supplied a custom caption, that caption is restored instead of
            // the default "&Cancel".
            if (m_cancelText != null)
                btnCancel.Text = m_cancelText;
            else
                btnCancel.Text = "&" + StringsWin.Cancel;
        }

        /// <summary>
        ///   Set the Cancel button text to "Close".
        /// </summary>
        protected void SetCancelTextClose()
        {
            btnCancel.Text = "&" + StringsBiz.Close;
        }

        /// <summary>
        ///   Set the Cancel button text and adjust the button width. Used to allow users to retain pre-existing partial
        ///   information after a cancel.
        /// </summary>
        /// <param name="text">Text for the Cancel button.</param>
        protected void SetCancelText(string text)
        {
            btnCancel.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnCancel.AutoSize = true;
            btnCancel.Text = text;
            // The text is remembered so that SetCancelTextCancel can bring it back after a
            // temporary "Close" caption.
            m_cancelText = text;
        }

        private string m_cancelText = null;

        /// <summary>
        ///   Used to add the btnOK in the dialogs constructor in NextControls so users can tab to it.
        /// </summary>
        protected void NextControlsAddOKButton()
        {
            // Without this, the OK button is not in NextControls and cannot be reached by tabbing.
            NextControls.Add(btnOK);
        }

        /// <summary>
        ///   Whether the OK button will mimic a mouse-click via a KeyUp event with the Enter button.
        /// </summary>
        private bool m_OKOnEnterKeyUp = false;

        /// <summary>
        ///   Whether the OK button will mimic a mouse-click via a KeyUp event with the Enter button.
        /// </summary>
        /// <remarks>
        ///   Necessary because dialog forms do/did not have maximize/minimize buttons and thus did not automatically
        /// respond with a click event to the OK
        ///   button when the default OK button in the form had focus (also did not respond when the modal window that
        /// opened it closed (and assigned it focus)
        ///   and the Enter key was pressed to immediately reopen the window again. As a result, we will trap the KeyUp
        /// event of the form in the OnKeyUp override.
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool OKOnEnterKeyUp
        {
            get
            {
                return m_OKOnEnterKeyUp;
            }
            set
            {
                m_OKOnEnterKeyUp = value;
                // Setting the property to false leaves KeyPreview on, because the form or a
                // subclass may need it for other reasons. Only m_OKOnEnterKeyUp turns the
                // behaviour off.
                if (value)
                    // Must set this to true or the OnKeyUp override will not be called.
                    KeyPreview = true;
            }
        }

        /// <summary>
        ///   OnKeyUp override per the notes to OKOnEnterKeyUp above.
        /// </summary>
        protected override async void OnKeyUp(KeyEventArgs e)
        {
            // KeyData includes modifier flags, so Shift+Enter or Ctrl+Enter do not match and never
            // trigger OK here.
            if (e.KeyData == Keys.Return)
            {
                if (m_OKOnEnterKeyUp)
                {
                    /*
                     *  Must not respond if the dialog form was opened from another form/dialog via the Enter key. We
                     *  do this by not responding until enough time has elapsed since the dialog became visible.
                     */
                    TimeSpan timeSpan = DateTime.Now - m_onShownDate;
                    // The Enter key-up from the keystroke that opened this dialog arrives here
                    // just after OnShown, so it is ignored unless more than 475 ms have passed
                    // since m_onShownDate was set. Before OnShown runs, m_onShownDate is
                    // DateTime.MinValue, so the elapsed time is huge and Enter is accepted.
                    if (timeSpan.TotalMilliseconds > 475)
                    {
                        // Handled is set before the await so that base.OnKeyUp, which runs when
                        // the await yields, sees the key as consumed.
                        e.Handled = true;
                        await OKAsync();
                    }
                }
            }
            // No matter what, we must call the base class method.
            base.OnKeyUp(e);
        }

        /// <summary>
        ///   Register OK/Cancel/Apply background image to use for all products.
        /// </summary>
        public static void RegisterOKCancelApplyBackgroundImage(string productName,
                                                                Image image)
        {
            // A later registration for the same product replaces the earlier image. The dictionary
            // is static and unsynchronised, so registration should happen on one thread before any
            // dialogs are created.
            s_images[productName] = image;
        }

        /// <summary>
        ///   Get our the OK/Cancel/Apply background image for a product.
        /// </summary>
        private static Image TryGetOKCancelApplyBackgroundImage(string productName)
        {
            Image image;
            // TryGetValue leaves image null when the product has no registration. A null product
            // name throws ArgumentNullException.
            s_images.TryGetValue(productName,
                                 out image);
            return image;
        }

        /// <summary>
        ///   Set the OK/Cancel/Apply background image for the associated product.
        /// </summary>
        public void SetRegisteredOKCancelApplyBackgroundImage()
        {
            SetRegisteredOKCancelApplyBackgroundImage(RegisteredProductName);
        }

        /// <summary>
        ///   Set the OK/Cancel/Apply background image.
        /// </summary>
        public void SetRegisteredOKCancelApplyBackgroundImage(string productName)
        {
            // Try to use custom background image
            Image image = TryGetOKCancelApplyBackgroundImage(productName);
            // When no image is registered, the panel keeps whatever background it already has.
            if (image != null)
            {
                pnlOKCancelApply.BackgroundImageLayout = ImageLayout.None;
                pnlOKCancelApply.BackgroundImage = image;
            }
        }

        #endregion

        #region Protected Properties

        /// <summary>
        ///   Gets a control status control.
        /// </summary>
        public CtlStatus CtlStatus { get; private set; }

        /// <summary>
        ///   Base class override to use the control. Override and set false to return.
        /// </summary>
        protected virtual bool UseCtlStatus
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///   Gets if the current form has a control status control.
        /// </summary>
        protected bool HasCtlStatus
        {
            get
            {
                return CtlStatus != null;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///   Adds the control status control to the form.
        /// </summary>
        protected void AddCtlStatus()
        {
            if (this.DesignMode)
                return;
            // The control is created once and reused. The Contains check makes repeated calls
            // harmless.
            if (CtlStatus == null)
                CtlStatus = new CtlStatus();

            if (!pnlBottomBaseDialog.Controls.Contains(CtlStatus))
            {
                CtlStatus.Dock = DockStyle.Left;
                // The 12 px left padding lines the status area up with the 12 px right padding of
                // the button panel.
                CtlStatus.Padding = new Padding(12,
                                                0,
                                                0,
                                                0);
                pnlBottomBaseDialog.Controls.Add(CtlStatus);
            }
        }

        #endregion

        #region Dispose Methods

        /// <summary>
        ///   Dispose of this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // The property is cleared after disposal so that HasCtlStatus reports false once
                // the form is disposed.
                if (CtlStatus != null)
                {
                    CtlStatus.Dispose();
                    CtlStatus = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;
        protected Panel pnlMain;
        private BtnButton btnCancel;
        private BtnButton btnOK;
        private LblLabel lblSpacerCancel;
        private BtnButton btnApply;
        protected Panel pnlBottomBaseDialog;
        private Panel pnlOKCancelApply;
        private LblLabel lblSpacerOK;

        /// <summary>
        ///   Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSpacerOK = new LblLabel();
            this.pnlMain = new Panel();
            this.pnlBottomBaseDialog = new Panel();
            this.pnlOKCancelApply = new Panel();
            this.btnOK = new BtnButton();
            this.btnCancel = new BtnButton();
            this.lblSpacerCancel = new LblLabel();
            this.btnApply = new BtnButton();
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlOKCancelApply.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpacerOK
            // 
            this.lblSpacerOK.BackColor = Color.Transparent;
            this.lblSpacerOK.Dock = DockStyle.Right;
            this.lblSpacerOK.Location = new Point(75,
                                                  0);
            this.lblSpacerOK.MaximumSize = new Size(6,
                                                    0);
            this.lblSpacerOK.Name = "lblSpacerOK";
            this.lblSpacerOK.Size = new Size(6,
                                             23);
            this.lblSpacerOK.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0,
                                              0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(624,
                                         406);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.pnlOKCancelApply);
            this.pnlBottomBaseDialog.Dock = DockStyle.Bottom;
            this.pnlBottomBaseDialog.Location = new Point(0,
                                                          406);
            this.pnlBottomBaseDialog.Name = "pnlBottomBaseDialog";
            this.pnlBottomBaseDialog.Size = new Size(624,
                                                     35);
            this.pnlBottomBaseDialog.TabIndex = 100;
            // 
            // pnlOKCancelApply
            // 
            this.pnlOKCancelApply.AutoSize = true;
            this.pnlOKCancelApply.Controls.Add(this.btnOK);
            this.pnlOKCancelApply.Controls.Add(this.lblSpacerOK);
            this.pnlOKCancelApply.Controls.Add(this.btnCancel);
            this.pnlOKCancelApply.Controls.Add(this.lblSpacerCancel);
            this.pnlOKCancelApply.Controls.Add(this.btnApply);
            this.pnlOKCancelApply.Dock = DockStyle.Right;
            this.pnlOKCancelApply.Location = new Point(375,
                                                       0);
            this.pnlOKCancelApply.Name = "pnlOKCancelApply";
            this.pnlOKCancelApply.Padding = new Padding(0,
                                                        0,
                                                        12,
                                                        12);
            this.pnlOKCancelApply.Size = new Size(249,
                                                  35);
            this.pnlOKCancelApply.TabIndex = 100;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Dock = DockStyle.Right;
            this.btnOK.Location = new Point(0,
                                            0);
            this.btnOK.MinimumSize = new Size(75,
                                              23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75,
                                       23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.OK);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Location = new Point(81,
                                                0);
            this.btnCancel.MinimumSize = new Size(75,
                                                  23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75,
                                           23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.Cancel);
            // 
            // lblSpacerCancel
            // 
            this.lblSpacerCancel.BackColor = Color.Transparent;
            this.lblSpacerCancel.Dock = DockStyle.Right;
            this.lblSpacerCancel.Location = new Point(156,
                                                      0);
            this.lblSpacerCancel.MaximumSize = new Size(6,
                                                        0);
            this.lblSpacerCancel.Name = "lblSpacerCancel";
            this.lblSpacerCancel.Size = new Size(6,
                                                 23);
            this.lblSpacerCancel.TabIndex = 3;
            this.lblSpacerCancel.Visible = false;
            // 
            // btnApply
            // 
            this.btnApply.Dock = DockStyle.Right;
            this.btnApply.Location = new Point(162,
                                               0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75,
                                          23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "&Apply";
            this.btnApply.Visible = false;
            this.btnApply.Click += new EventHandler(this.Apply);
            // 
            // FormBaseDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(7f,
                                                 15f);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(624,
                                       441);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottomBaseDialog);
            this.Name = "FormBaseDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FormBaseDialog";
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlBottomBaseDialog.PerformLayout();
            this.pnlOKCancelApply.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
