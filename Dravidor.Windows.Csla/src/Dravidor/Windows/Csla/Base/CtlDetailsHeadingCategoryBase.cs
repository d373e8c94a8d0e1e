/*
 * Shows a category line under the heading, filled from CategoryHelper.GetCategoryTree for
 * IHasCategory items and empty otherwise, and resizes the heading panel to fit it.
 */
using Dravidor.Business;

namespace Dravidor.Windows.Csla.Base
{
    public partial class CtlDetailsHeadingCategoryBase : CtlDetailsHeadingBase
    {
        public CtlDetailsHeadingCategoryBase()
        {
            InitializeComponent();
        }

        private void OnTxtCategorySizeChanged(object sender, System.EventArgs e)
        {
            AutoSizePnlDetailsTop();
        }

        protected void AutoSizePnlDetailsTop()
        {
            // For the designer values, 32 + 15 + 6 = 53, which pnlHeading's 65-pixel minimum
            // height raises to 65.
            pnlHeading.Height = txtCategory.Location.Y + txtCategory.Height + txtCategory.Margin.Bottom;
        }

        protected override void SetControlText<T>(T item)
        {
            base.SetControlText<T>(item);
            IHasCategory iHasCategory = item as IHasCategory;
            if (iHasCategory != null)
                txtCategory.Text = CategoryHelper.GetCategoryTree(iHasCategory.Category);
            else
                txtCategory.Text = string.Empty;
        }
    }
}
