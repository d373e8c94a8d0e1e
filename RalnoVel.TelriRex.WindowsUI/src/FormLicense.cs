/*
 * Shows the current license state and the licensee's customer details, and lets the user enter,
 * paste or validate a license code or start an evaluation license. When the form is shown it loads
 * the stored license, then fills the form on a worker thread. All control writes in LoadValues and
 * FetchCustomerData go through Invoke, so the same methods also work when the button handlers call
 * them directly on the UI thread. Validating a code or generating an evaluation license changes
 * License.CryptoLicense first and then calls LoadValues to redisplay.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Business.net.cloudapp.telrirexlicense;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormLicense : FormBaseLightweight
    {
        /// <summary>
        /// Set only by the public constructor. OnShown dereferences it, so it must be non-null
        /// before the form is shown.
        /// </summary>
        public ITelriRexLicense License { get; private set; }

        /// <summary>
        /// Builds the controls, applies the theme colour and hooks mouse events on the form and on
        /// lblMessage. The public constructor chains to this one.
        /// </summary>
        protected FormLicense() {
            InitializeComponent();
            this.BackColor = Properties.UISettings.TryGetThemeColour();
            SubscribeMouseEvents(this);
            SubscribeMouseEvents(lblMessage);
        }

        public FormLicense(ITelriRexLicense license) : this()
        {
            License = license;
        }

        protected override async void OnShown(EventArgs e) {
            base.OnShown(e);
            // If loading the stored license fails, the evaluation button is revealed. LoadValues
            // hides it again once the status is Valid.
            if (!License.CryptoLicense.Load())
                btnGenerateEvaluationLicense.Visible = true;
            await LoadValuesAsync();
        }

        async Task LoadValuesAsync() {
            // Runs LoadValues off the UI thread, which is why every control update inside it is
            // wrapped in Invoke.
            await Task.Run(() => {
                LoadValues();
            });
        }

        void LoadValues() {
            Invoke(new MethodInvoker(() => {
                txtCompany.Text = string.Empty;
                txtContact.Text = string.Empty;
                txtPhoneNumber.Text = string.Empty;
                txtEmailAddress.Text = string.Empty;
            }));

            var license = License.CryptoLicense;
            var status = license.Status;
            // Every branch below assigns message, so the label's current text is never shown as
            // is.
            string message = lblMessage.Text;
            string expiryDate = string.Empty;

            // A license with a maximum usage-days limit gets the evaluation message whatever its
            // status.
            if (license.HasMaxUsageDays)
                message = string.Format(StringsCtb.ProductNameIsUsingAnEvaluationLicense, License.ProductName);
            else if (status == LogicNP.CryptoLicensing.LicenseStatus.Valid) {
                int daysRemaining = License.DaysRemaining;
                // For example, 0 days gives "expires today", 1 gives "tomorrow", 7 gives a message
                // with the spelled-out word from NumberHelper, and 21 or more gives the plain
                // licensed message.
                if (daysRemaining == 0)
                    message = string.Format(StringsCtb.ProductNameLicenseWillExpireToday, License.ProductName);
                else if (daysRemaining == 1)
                    message = string.Format(StringsCtb.ProductNameLicenseWillExpireTomorrow, License.ProductName);
                else if (daysRemaining < 21) {
                    string daysRemainingText = NumberHelper.GetZeroToTenFriendlyName(daysRemaining).ToLower();
                    message = string.Format(StringsCtb.ProductNameLicenseWillExpireInXDays,
                        License.ProductName, daysRemainingText);
                }
                else
                    message = string.Format(StringsCtb.ProductNameIsLicensed, License.ProductName);
            }
            else message = string.Format(StringsCtb.ProductNameIsNotLicensed, License.ProductName);

            // int.MaxValue in DaysRemaining means there is no expiry, so the none-in-brackets text
            // is shown instead of a date.
            if (License.DaysRemaining < int.MaxValue)
                expiryDate = License.DateOrEvaluationExpires.ToLongDateString();
            else expiryDate = StringsBiz.NoneBrackets;

            Invoke(new MethodInvoker(() => {
                lblMessage.Text = message;
                txtExpiryDate.Text = expiryDate;
                // Uses the status read earlier, so the status text matches the message chosen
                // above.
                txtStatus.Text = RalnoVel.TelriRex.Business.LicenseException.GetMessage(license, status);
                txtLicenseCode.Text = license.LicenseCode;
                if (license.Status == LogicNP.CryptoLicensing.LicenseStatus.Valid)
                    btnGenerateEvaluationLicense.Visible = false;
                ControlAnimator.LeftWithFadeIn(lblMessage, 475, 7, true);
            }));

            // Runs on whichever thread called LoadValues. Any exception from reading CustomerData
            // is reported in an error dialog rather than propagated.
            FetchCustomerData();
        }

        void FetchCustomerData() {
            try {
                CustomerData customerData = License.CustomerData;
                Invoke(new MethodInvoker(() => {
                    if (customerData != null) {
                        txtCompany.Text = customerData.CompanyName;
                        txtContact.Text = customerData.ContactName;
                        txtPhoneNumber.Text = customerData.Phone;
                        txtMobileNumber.Text = customerData.Mobile;
                        txtFax.Text = customerData.Fax;
                        txtEmailAddress.Text = customerData.EmailAddress;
                        txtAddress.Text = AddressHelper.GetDisplay(customerData.AddressLine1,
                            customerData.AddressLine2, customerData.AddressLine3, customerData.Locality,
                            customerData.State, customerData.PostCode, customerData.CountryCode, true);
                    }
                    else {
                        // The first Invoke in LoadValues clears only four fields, so this branch
                        // also blanks mobile, fax and address.
                        txtCompany.Text = string.Empty;
                        txtContact.Text = string.Empty;
                        txtPhoneNumber.Text = string.Empty;
                        txtMobileNumber.Text = string.Empty;
                        txtFax.Text = string.Empty;
                        txtEmailAddress.Text = string.Empty;
                        txtAddress.Text = string.Empty;
                    }
                }));
            }
            catch(Exception exc) {
                FormMessage.ShowError(exc);
            }
        }

        void GenerateEvaluationLicense(object sender, EventArgs e) {
            GenerateEvaluationLicense();
        }

        void GenerateEvaluationLicense() {
            // The existing license is removed before the time bomb is set up. Values then reload
            // on the UI thread.
            License.CryptoLicense.Remove();
            var status = License.SetUpTimeBomb();
            LoadValues();
        }

        void VisitProductUrl(object sender, LinkLabelLinkClickedEventArgs e) {
            ProcessHelper.TryOpenWebsite(License.ProductURL);
        }

        void ValidateLicenseCode(object sender, EventArgs e) {
            // The trimmed text is written back to the box. Blank input returns early and leaves
            // the stored license unchanged.
            txtLicenseCode.Text = txtLicenseCode.Text.Trim();
            if (txtLicenseCode.Text == string.Empty) return;
            var license = License.CryptoLicense;
            license.LicenseCode = txtLicenseCode.Text;
            license.Save();
            // Status is reset after the new code is saved and before LoadValues reads it again.
            license.ResetStatus();
            LoadValues();
        }

        void PasteLicenseCode(object sender, EventArgs e) {
            // Non-text clipboard content leaves the box unchanged. The pasted code is not
            // validated until the Validate button is pressed.
            if (Clipboard.ContainsText())
                txtLicenseCode.Text = Clipboard.GetText();
        }

        void OnLicenseCodeEnter(object sender, EventArgs e) {
            txtLicenseCode.SelectAll();
        }

        /// <summary>
        /// A mouse click would otherwise just place the caret, so it reselects all text, as the
        /// Enter handler does.
        /// </summary>
        void OnLicenseCodeClick(object sender, EventArgs e) {
            txtLicenseCode.SelectAll();
        }

    }
}
