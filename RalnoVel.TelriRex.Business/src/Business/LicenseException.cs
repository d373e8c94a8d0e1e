/*
 * Wraps a CryptoLicense and its LicenseStatus flags in an exception. The Message is rebuilt by
 * GetMessage on every read and is not stored. GetMessage writes one line for each non-Valid status
 * flag that is set. Each line gives the flag's description and, when the license supplies one,
 * that flag's own exception message, all below a heading that says the product is not licensed.
 * The interface constructor casts its argument to CryptoLicense, so the object passed must be one.
 */
using LogicNP.CryptoLicensing;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The exception for an invalid license
    /// </summary>
    public class LicenseException : Exception
    {
        #region Properties

        public CryptoLicense License
        {
            get;
            private set;
        }

        public LicenseStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the message for the license status and exception
        /// </summary>
        public static string GetMessage(CryptoLicense license, LicenseStatus status)
        {
            // No license error has occured, so only show that message
            if (status == LicenseStatus.Valid)
                return status.GetDescription();

            // Collects one line per matching flag; a newline goes in only before the second and
            // later lines, so there is never a leading blank line.
            string result = string.Empty;

            // Get the license errors
            LicenseStatus[] licErrors = (LicenseStatus[])Enum.GetValues(typeof(LicenseStatus));
            foreach (LicenseStatus licErr in licErrors)
            {
                if (licErr == LicenseStatus.Valid)
                    continue;

                // A member matches only when all of its bits are present, e.g. status = Expired |
                // SignatureInvalid matches those two members and skips every other one.
                if ((status & licErr) != licErr)
                    continue;

                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;

                // The license may have no exception recorded for this flag; then only the
                // description is written.
                Exception ex = license.GetStatusException(licErr);
                if (ex == null)
                    result += licErr.GetDescription();
                else
                    result += string.Format("{0} : {1}", licErr.GetDescription(), ex.Message);
            }

            // Heading, blank line, then the flag lines; if no flag matched, the text ends after
            // the blank line.
            string msg = string.Format(StringsCtb.ProductNameIsNotLicensed, TelriRexLicense.CTS_PRODUCT_NAME) + Environment.NewLine +
                         Environment.NewLine +
                         result;

            return msg;
        }

        public override string Message
        {
            get
            {
                return GetMessage(License, Status);
            }
        }

        #endregion

        #region toString...

        public override string ToString()
        {
            return Message;
        }
        #endregion

        #region Construction
        public LicenseException(CryptoLicense license,  LicenseStatus status)
        {
            License = license;
            Status = status;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object does not derive from CryptoLicense.
        /// </summary>
        public LicenseException(ITelriRexLicense license, LicenseStatus status)
                    : this((CryptoLicense)license, status)
        {
        }

        #endregion

    }
}
