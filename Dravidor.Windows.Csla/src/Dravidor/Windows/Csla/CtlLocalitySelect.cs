using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Control for displaying select window for locality list.
    /// </summary>
    public class CtlLocalitySelect : CtlDropDownBase, INotifyPropertyChanged
    {
        #region Characteristics

        /// <summary>
        /// These strings must match the property names exactly, because the bindings below look the
        /// properties up by name.
        /// </summary>
        public const string COUNTRY_CODE = "CountryCode";
        public const string DISPLAY = "Display";

        /// <summary>
        /// Construct a locality select control
        /// </summary>
        public CtlLocalitySelect() : base()
        {
            InitializeComponent();

            btnButton.IsLightweight = false;
        }

        public System.Windows.Forms.Binding BindCountryCode(System.Windows.Forms.BindingSource bindingSource, global::Csla.Core.IPropertyInfo property)
        {
            System.Windows.Forms.Binding binding = System.Windows.Forms.CslaDataBindingExtensions.BindProperty(this, COUNTRY_CODE, bindingSource, property, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            return binding;
        }

        public System.Windows.Forms.Binding BindDisplay(System.Windows.Forms.BindingSource bindingSource, global::Csla.Core.IPropertyInfo property)
        {
            System.Windows.Forms.Binding binding = System.Windows.Forms.CslaDataBindingExtensions.BindProperty(this, DISPLAY, bindingSource, property, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            return binding;
        }

        #endregion

        #region Locality Property

        private string m_countryCode = null;

        /// <summary>
        /// Gets or sets the code of the country the localities belong to.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string CountryCode
        {
            get
            {
                return m_countryCode;
            }
            set
            {
                // Store the code first, because the async method reads the field rather than a
                // parameter.
                m_countryCode = value;
                // Null or empty disables the button without loading any list.
                if (string.IsNullOrEmpty(value))
                {
                    btnButton.Enabled = false;
                }
                else
                {
                    // The task is discarded, so the setter returns before the button state is
                    // known. Failures are caught inside the method and never reach here.
                    var _ = OnCountryCodeChangedAsync();
                }
            }
        }

        private async System.Threading.Tasks.Task OnCountryCodeChangedAsync()
        {
            if (m_countryCode == null) return;
            try
            {
                var localityList = await Dravidor.Business.Csla.LocalityList.GetListAsync(m_countryCode);
                // After the await, WinForms resumes on the UI thread, so the button can be set
                // directly.
                btnButton.Enabled = localityList.Count > 0;
            }
            catch
            {
                // Any failure while loading the list leaves the button disabled.
                btnButton.Enabled = false;
            }
        }

        #endregion

        #region Display Property

        private string m_display = null;

        /// <summary>
        /// Gets or sets the display value of the locality.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string Display
        {
            get
            {
                return m_display;
            }
            set
            {
                var changed = m_display != value;
                m_display = value;
                OnValueChanged();
                // Mono's Binding follows only DisplayChanged, and has no guard against the write
                // back of what it shows itself: raised for a new value only.
                if (changed) DisplayChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnValueChanged()
        {
            btnButton.Text = m_display;

            try
            {
                if (m_countryCode != null)
                {
                    var localityList = Dravidor.Business.Csla.LocalityList.GetList(m_countryCode);
                    if (localityList != null)
                    {
                        var localityInfo = localityList.GetLocalityInfo(m_display);
                        // A display value not in the country's list blanks only the button text.
                        // m_display keeps the value and is still reported to the binding.
                        if (localityInfo == null) btnButton.Text = string.Empty;
                    }
                }
            }
            catch { }

            // The name must equal DISPLAY so a binding made by BindDisplay picks up the change and
            // writes it back to the source (under Mono through DisplayChanged, raised by the setter).
            OnPropertyChanged("Display");
        }

        protected override Form NewForm()
        {
            FormLocalitySelect form = new FormLocalitySelect(CountryCode, m_display);
            return form;
        }

        protected override void OnFormOK(Form form)
        {
            Dravidor.Business.Csla.LocalityInfo selected = ((FormLocalitySelect)form).Selected;

            // Having no selection clears the value to an empty string, not null.
            if (selected == null) Display = string.Empty;
            else Display = selected.Display;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when Display takes a new value.
        /// </summary>
        public event EventHandler DisplayChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CtlLocalitySelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtlLocalitySelect";
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
