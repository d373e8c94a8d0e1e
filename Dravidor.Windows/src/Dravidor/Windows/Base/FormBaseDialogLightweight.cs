/*
 * Builds a dialog form in code. pnlMain fills the client area above pnlBottomBaseDialog, which
 * holds OK and Cancel anchored to its top right, and these two buttons are set as AcceptButton and
 * CancelButton. OnKeyUp can accept the dialog when Enter is released, and GetOKCancelApplyWidth
 * measures the button group for subclasses that size or place their own controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A lightweight dialog: the content panel pnlMain over a bottom panel with OK and Cancel.
    /// With OKOnEnterKeyUp the Enter key accepts the dialog.
    /// </summary>
    public class FormBaseDialogLightweight : FormBaseLightweight
    {
        protected Panel pnlMain;
        protected Panel pnlBottomBaseDialog;
        protected BtnButton btnOK;
        protected BtnButton btnCancel;

        public FormBaseDialogLightweight()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether releasing Enter closes the dialog with OK.
        /// </summary>
        public bool OKOnEnterKeyUp { get; set; }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Only when OK is enabled, so the keyboard cannot accept a dialog whose OK button is
            // disabled.
            if (OKOnEnterKeyUp && e.KeyCode == Keys.Enter && btnOK.Enabled)
            {
                e.Handled = true;
                // On a modal form, setting DialogResult closes the form.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The width the OK and Cancel buttons take, with the spaces beside them (doubled
        /// padding when asked for).
        /// </summary>
        protected int GetOKCancelApplyWidth(bool includePaddingX2)
        {
            // With the default layout this is 75 + 75 + (219 - 213) = 156.
            int width = btnOK.Width + btnCancel.Width + btnCancel.Left - btnOK.Right;
            // The right margin is 300 - 294 = 6, so doubling it adds 12 and gives 168.
            if (includePaddingX2) width += (pnlBottomBaseDialog.Width - btnCancel.Right) * 2;
            return width;
        }

        /// <summary>
        /// pnlMain is added to Controls before the bottom panel. The Bottom panel therefore docks
        /// first, and the Fill panel gets only the space that is left.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new Panel();
            pnlBottomBaseDialog = new Panel();
            btnOK = new BtnButton();
            btnCancel = new BtnButton();
            pnlBottomBaseDialog.SuspendLayout();
            SuspendLayout();
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Name = "pnlMain";
            pnlMain.TabIndex = 0;
            pnlBottomBaseDialog.Controls.Add(btnOK);
            pnlBottomBaseDialog.Controls.Add(btnCancel);
            pnlBottomBaseDialog.Dock = DockStyle.Bottom;
            pnlBottomBaseDialog.Name = "pnlBottomBaseDialog";
            pnlBottomBaseDialog.Size = new Size(300, 29);
            pnlBottomBaseDialog.TabIndex = 1;
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(138, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(219, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = StringsWin.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(300, 200);
            Controls.Add(pnlMain);
            Controls.Add(pnlBottomBaseDialog);
            Name = "FormBaseDialogLightweight";
            pnlBottomBaseDialog.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
