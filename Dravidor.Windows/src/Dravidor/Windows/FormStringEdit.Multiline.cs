namespace Dravidor.Windows
{
    /// <summary>
    /// Represents a small form for editing a multiline string.
    /// </summary>
    public partial class FormStringEditMultiline : Dravidor.Windows.Base.FormBaseDialog
    {
        // Fields.
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.TxtTextBox txtTextBox;
        private string m_characterCount = null;
        private System.Windows.Forms.Panel pnlTop;
        private CtlTextBoxCaseChanger ctlTextBoxCaseChanger;
        private System.Windows.Forms.LblLabel lblCharacterCount;

        /* Constructors
		-------------------------------------- */
        /// <summary>
        /// Constructor.
        /// </summary>
        public FormStringEditMultiline()
        {
            this.InitializeComponent();
            // Captures the designer caption "characters" as the count suffix. This must run before
            // SetCharacterCount, which overwrites the label.
            this.m_characterCount = this.lblCharacterCount.Text;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormStringEditMultiline(string text, string propertyFriendlyName = null, int maxLength = -1)
            : this()
        {
            // MaxLength is set before Value because assigning Value raises TextChanged, and the
            // resulting count reads MaxLength.
            this.MaxLength = maxLength;
            this.Value = text;

            // The name is appended to the title, e.g. "Edit" with "Notes" gives "Edit Notes"; null
            // or empty keeps "Edit".
            if (!string.IsNullOrEmpty(propertyFriendlyName))
                this.Text = this.Text + " " + propertyFriendlyName;
        }


        /* Protected properties
		-------------------------------------- */
        /// <summary>
        /// Returns whether to display the base title as a suffix.
        /// </summary>
        public override bool UseFormTextSuffix
        {
            get { return false; }
        }



        /* Event overrides
		-------------------------------------- */
        /// <summary>
        /// OnLoad().
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            this.SetCharacterCount();

            // Opens with the caret at the start and no text selected.
            this.txtTextBox.SelectionStart = 0;
            this.txtTextBox.SelectionLength = 0;
        }


        /* Public properties
		-------------------------------------- */
        /// <summary>
        /// Gets or sets the value in the textbox.
        /// </summary>
        public string Value
        {
            get
            {
                return this.txtTextBox.Text;
            }

            set
            {
                this.txtTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of characters the textbox accepts.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this.m_maxLength;
            }

            set
            {
                this.m_maxLength = value;
                if (value > 0)
                    this.txtTextBox.MaxLength = value;
            }
        }

        private int m_maxLength;



        /* Private methods
		------------------------------------------------------------ */
        private void OnTextBoxTextChanged(object sender, System.EventArgs e)
        {
            this.SetCharacterCount();
        }

        private void SetCharacterCount()
        {
            // Any MaxLength of zero or less, including the default -1, hides the limit: "12
            // characters" rather than "12 / 200 characters".
            if (this.MaxLength > 0)
                this.lblCharacterCount.Text = this.txtTextBox.TextLength + " / " + this.MaxLength + " " + this.m_characterCount;
            else
                this.lblCharacterCount.Text = this.txtTextBox.TextLength + " " + this.m_characterCount;
        }
    }
}
