/*
 * Adds an optional new-tag entry to the rev-up dialog. A checkbox enables the tag text box, and
 * subclasses read both through AddNewTag and NewTag when OK is pressed.
 */
using System;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;

using Dravidor.Business;
using Dravidor.Windows;


namespace RalnoVel.TelriRex.AutoCAD {
    public partial class FormRevUpBaseNewTag : FormRevUpBase {
        protected FormRevUpBaseNewTag() {
            InitializeComponent();
        }

        protected override bool IsValid {
            get { return base.IsValid; }
        }

        #region NewTag
        public bool AddNewTag {
            get { return chkAddNewTag.Checked; }
        }

        /// <summary>
        /// Returns the raw text, and FormRevUpMultiple passes it through SanitiseTag before using
        /// it.
        /// </summary>
        public string NewTag {
            get {return txtTag.Text; }
        }
        private void OnSaveNewTagCheckedChanged(object sender, EventArgs e) {
            txtTag.Enabled = chkAddNewTag.Checked;
        }

        #endregion //NewTag



    }
}
