using System;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// Simple textbox case changer user control. Drop near a textbox and set the TextBox property to a proper value to use after.
    /// </summary>
    public partial class CtlTextBoxCaseChanger : UserControlBase
    {
        #region Constructor

        public CtlTextBoxCaseChanger()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before any menu item is clicked, because ChangeCase uses it without a null
        /// check.
        /// </summary>
        public TextBox TextBox { get; set; }

        #endregion

        #region Change case methods       

        /// <summary>
        /// The three handlers are attached to the drop-down menu items in the designer.
        /// </summary>
        private void ToUpperCase(object sender, EventArgs e)
        {
            ChangeCase(ChangeCaseEnum.ToUpperCase);
        }

        private void ToSentenceCase(object sender, EventArgs e)
        {
            ChangeCase(ChangeCaseEnum.ToSentenceCase);
        }

        private void ToTitleCase(object sender, EventArgs e)
        {
            ChangeCase(ChangeCaseEnum.ToTitleCase);
        }

        private void ChangeCase(ChangeCaseEnum changeCase)
        {
            TextBox.ChangeCase(changeCase, true);
        }

        #endregion
    }
}
