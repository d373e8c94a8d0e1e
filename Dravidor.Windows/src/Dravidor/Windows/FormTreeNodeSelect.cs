namespace Dravidor.Windows
{
    /// <summary>
    /// Represents a small form for selecting a value from a tree.
    /// </summary>
    public partial class FormTreeNodeSelect : Dravidor.Windows.Base.FormBaseDialog
    {
        /* Constructors
		-------------------------------------- */
        /// <summary>
        /// Constructor.
        /// </summary>
        public FormTreeNodeSelect()
        {
            this.InitializeComponent();
        }


        /* Protected properties
		-------------------------------------- */
        /// <summary>
        /// Returns whether to display the base title as a suffix.
        /// </summary>
        public override bool UseFormTextSuffix
        {
            // Keeps the title "Select Value" without the base title suffix.
            get { return false; }
        }
    }
}
