/*
 * Adds a heading link label above a scrolling fill panel, and uses the item's ToString as the
 * heading, or empty for null. The panel-free Add and heading overloads target pnlFill through the
 * base versions. Layout and drawing of pnlFill are suspended in BeforeShowDetails and resumed in
 * AfterShowDetails, so rebinding repaints once.
 */
using System.Windows.Forms;

namespace Dravidor.Windows.Csla.Base
{
    public partial class CtlDetailsHeadingBase : CtlDetailsBase
    {
        public CtlDetailsHeadingBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The disabled colour is set to ControlText so the heading reads as plain text rather than
        /// greyed out.
        /// </summary>
        protected void DisableLnkHeading()
        {
            lnkHeading.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            lnkHeading.Enabled = false;
        }

        protected Panel AddHeadingTny(string text, int yLocation = 6)
        {
            return AddHeadingTny(pnlFill, text, yLocation);
        }

        protected Panel AddHeadingMed(string text, int yLocation = 6)
        {
            return AddHeadingMed(pnlFill, text, yLocation);
        }

        /// <summary>
        /// Same as the base overload, with pnlFill as the panel.
        /// </summary>
        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, int yLocation)
        {
            return Add(pnlFill, textProperty, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, bool multiline = false, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, multiline, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, string labelText, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, labelText, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, bool multiline, string labelText, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, multiline, labelText, yLocation);
        }

        protected Panel AddLblToggle(global::Csla.Core.IPropertyInfo textProperty, int yLocation, Business.BoolDisplay textDisplay = Business.BoolDisplay.Yes)
        {
            return AddLblToggle(pnlFill, textProperty, yLocation, textDisplay);
        }

        protected Panel AddLblToggle(global::Csla.Core.IPropertyInfo textProperty, string labelText = null, int yLocation = 0, Business.BoolDisplay textDisplay = Business.BoolDisplay.Yes)
        {
            return AddLblToggle(pnlFill, textProperty, labelText, yLocation, textDisplay);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, LinkType linkType, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, linkType, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, string labelText, LinkType linkType, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, labelText, linkType, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, onLinkClicked, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, string labelText, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, labelText, onLinkClicked, yLocation);
        }

        protected Panel Add(global::Csla.Core.IPropertyInfo textProperty, string labelText, LinkType linkType, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
        {
            return Add(pnlFill, textProperty, labelText, linkType, onLinkClicked, yLocation);
        }

        /// <summary>
        /// Designer-wired handler that drops the event arguments and forwards to the overridable
        /// hook.
        /// </summary>
        private void OnHeadingLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnHeadingLinkClicked();
        }

        protected virtual void OnHeadingLinkClicked()
        {
        }

        protected override void BeforeShowDetails()
        {
            base.BeforeShowDetails();
            // Suspends after the base hook and resumes before it, so the calls nest in mirror
            // order.
            pnlFill.SuspendLayout();
            pnlFill.SuspendDrawing();
        }

        protected override void AfterShowDetails()
        {
            pnlFill.ResumeLayout();
            pnlFill.ResumeDrawing();
            base.AfterShowDetails();
        }

        protected override void SetControlText<T>(T item)
        {
            if (item != null)
                lnkHeading.Text = item.ToString();
            else
                lnkHeading.Text = string.Empty;
        }
    }
}
