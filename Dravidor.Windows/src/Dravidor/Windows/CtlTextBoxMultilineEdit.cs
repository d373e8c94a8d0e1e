/*
 * Opens a modal multiline editor on the attached TextBox's text, passing its current text,
 * MaxLength and the optional friendly name, and writes the edited value back only when the dialog
 * returns OK.
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// Simple textbox multiline edit user control. Drop near a textbox and set the TextBox property to a proper value to use after.
    /// </summary>
    public partial class CtlTextBoxMultilineEdit : UserControlBase
    {
        #region Properties

        public TextBox TextBox { get; set; }

        /// <summary>
        /// Stays null until SetPropertyFriendlyName is called, and is passed to the dialog as it
        /// is.
        /// </summary>
        private string m_propertyFriendlyName = null;

        #endregion

        #region Constructor

        public CtlTextBoxMultilineEdit()
        {
            InitializeComponent();
        }

        #endregion

        #region Set property friendly name

        public void SetPropertyFriendlyName(string propertyFriendlyName)
        {
            m_propertyFriendlyName = propertyFriendlyName;
        }

        #endregion

        #region Edit in pop-up window

        private void EditInPopUpWindow(object sender, EventArgs e)
        {
            // With no TextBox attached, a click does nothing.
            if (this.TextBox == null) return;

            FormStringEditMultiline frmStringEditMultiline = new FormStringEditMultiline(this.TextBox.Text, m_propertyFriendlyName, this.TextBox.MaxLength);
            // Any result other than OK leaves the TextBox text unchanged.
            if (frmStringEditMultiline.ShowDialog() == DialogResult.OK) this.TextBox.Text = frmStringEditMultiline.Value;
        }

        #endregion
    }
}
