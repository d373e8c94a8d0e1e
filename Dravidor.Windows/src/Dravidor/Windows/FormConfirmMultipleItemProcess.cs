#pragma warning disable 1591

using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    public partial class FormConfirmMultipleItemProcess : FormBase
    {
        #region Constructors

        /// <summary>Prevent generating a new form through the designer, always use parameterless constructor.</summary>
        protected FormConfirmMultipleItemProcess()
        {
            // The designer texts are composite-format templates that the public constructor fills
            // in. This constructor alone leaves the braces visible.
            this.InitializeComponent();
        }

        /// <summary>More specialized constructor for displaying a form of confirmation to handle multiple items or a single item.</summary>
        /// <param name="verb">The verb.</param>
        /// <param name="numberOfItems">The number of items.</param>
        /// <param name="objectNamePlural">The object name plural.</param>
        /// <param name="currentItem">The current item (inside grid).</param>
        public FormConfirmMultipleItemProcess(string verb, int numberOfItems, string objectNamePlural, object currentItem)
            : this()
        {
            string numberOfItemsAsText = NumberHelper.GetZeroToTenFriendlyName(numberOfItems);
            string lowercaseNumberOfItemsAsText = numberOfItemsAsText.ToLower();
            // verb, objectNamePlural and currentItem must be non-null, or these calls throw.
            string lowercaseVerb = verb.ToLower();
            string lowercaseObjectNamePlural = objectNamePlural.ToLower();
            string currentItemAsText = currentItem.ToString();

            // Names containing spaces are quoted so the No button reads as one name, e.g. verb
            // "Delete" and item Big Order give "&No, delete “Big Order” only".
            if (currentItemAsText.Contains(" "))
            {
                currentItemAsText = "“" + currentItemAsText + "”";
            }

            // The title keeps the caller's casing. The label and buttons use lowercase because
            // they sit mid-sentence.
            this.Text = string.Format(this.Text, verb, numberOfItemsAsText, objectNamePlural);
            this.lblDescription.Text = string.Format(this.lblDescription.Text, lowercaseVerb, lowercaseNumberOfItemsAsText, lowercaseObjectNamePlural);
            this.btnYes.Text = string.Format(this.btnYes.Text, lowercaseVerb, lowercaseNumberOfItemsAsText, lowercaseObjectNamePlural);
            this.btnNo.Text = string.Format(this.btnNo.Text, lowercaseVerb, currentItemAsText);
        }

        #endregion

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }
    }
}

#pragma warning restore 1591
