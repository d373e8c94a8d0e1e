#pragma warning disable 1591

using System;
using System.Windows.Forms;

using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    public partial class FormDateTimePicker : FormBaseDialog
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="FormDateTimePicker"/> class.</summary>
        public FormDateTimePicker()
        {
            this.InitializeComponent();
        }

        /// <summary>Initializes a new instance of the <see cref="FormDateTimePicker" /> class.</summary>
        /// <param name="date">The date.</param>
        public FormDateTimePicker(string date)
            : this()
        {
            // Blank or unparsable text leaves the picker on its initial value, the current date
            // and time.
            if (!date.IsNullOrWhiteSpace())
            {
                try
                {
                    DateTime dateToShow;
                    // Parsing uses the current culture.
                    if (DateTime.TryParse(date, out dateToShow))
                        this.ctlDate.Value = dateToShow;
                }
                catch
                {
                }
            }

        }

        /// <summary>Initializes a new instance of the <see cref="FormDateTimePicker" /> class.</summary>
        /// <param name="date">The date.</param>
        /// <param name="customFormat">The custom format.</param>
        public FormDateTimePicker(DateTime date, string customFormat = null)
            : this()
        {
            try
            {
                // Value throws for dates outside MinDate..MaxDate. That exception is swallowed,
                // and it also skips the custom format below, so both keep their designer defaults.
                this.ctlDate.Value = date;
                if (customFormat != null) 
                    this.ctlDate.CustomFormat = customFormat;
            }
            catch
            {
            }
        }

        #endregion

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }

        /// <summary>Gets or sets the value.</summary>
        /// <value>The date and time.</value>
        public DateTime Value
        {
            // The value always carries the time shown in the control, not just the date.
            get { return this.ctlDate.Value; }
            set { this.ctlDate.Value = value; }
        }
    }
}

#pragma warning restore 1591
