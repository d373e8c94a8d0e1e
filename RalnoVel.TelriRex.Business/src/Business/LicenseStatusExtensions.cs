/*
 * Turns a LicenseStatus value into display text taken from the StringsCtb resources.
 * GetDescription treats the value as a set of flags. Valid yields its single string. Any other
 * value yields one line for each non-Valid enum member whose bits are all present, with each
 * line's text coming from GetStatusString. GetStatusString maps a single member to its resource
 * string and falls back to the enum's ToString for any value without a case. Lines come out in
 * Enum.GetValues order, which is ascending by underlying value, not the order the flags were
 * combined in.
 */
using LogicNP.CryptoLicensing;
using System;

namespace RalnoVel.TelriRex.Business
{
    public static class LicenseStatusExtensions
    {
        /// <summary>
        /// Example: a value of Expired | Deactivated returns the Expired text, Environment.NewLine,
        /// then the Deactivated text.
        /// </summary>
        public static string GetDescription(this LicenseStatus value)
        {
            // No license error has occurred, so only show that message
            if (value == LicenseStatus.Valid)
                return GetStatusString(value);

            // Stays empty, and is returned empty, when no non-Valid member's bits are all present
            // in the value.
            string result = string.Empty;

            // Get the license errors
            LicenseStatus[] licErrors = (LicenseStatus[])Enum.GetValues(typeof(LicenseStatus));
            foreach (LicenseStatus licErr in licErrors)
            {
                if (licErr == LicenseStatus.Valid)
                    continue;
                // Requires every bit of the member, so a member whose bits are only partly set in
                // the value is skipped.
                if ((value & licErr) != licErr)
                    continue;

                // The separator goes only between entries, so a single flag returns one line with
                // no trailing newline.
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += GetStatusString(licErr);
            }

            return result;
        }

        /// <summary>
        /// Handles exactly one enum member; a combination of flags has no case here and falls
        /// through to the ToString fallback.
        /// </summary>
        private static string GetStatusString(this LicenseStatus status)
        {
             switch (status)
            {
                case LicenseStatus.Valid:
                    return StringsCtb.LicenseStatusValid;

                case LicenseStatus.NotValidated:
                    return StringsCtb.LicenseStatusNotValidated;

                case LicenseStatus.SerialCodeInvalid:
                    return StringsCtb.LicenseStatusSerialCodeInvalid;

                case LicenseStatus.SignatureInvalid:
                    return StringsCtb.LicenseStatusSignatureInvalid;

                case LicenseStatus.MachineCodeInvalid:
                    return StringsCtb.LicenseStatusMachineCodeInvalid;

                case LicenseStatus.Expired:
                    return StringsCtb.LicenseStatusExpired;

                case LicenseStatus.UsageModeInvalid:
                    return StringsCtb.LicenseStatusUsageModeInvalid;

                case LicenseStatus.ActivationFailed:
                    return StringsCtb.LicenseStatusActivationFailed;

                case LicenseStatus.UsageDaysExceeded:
                    return StringsCtb.LicenseStatusUsageDaysExceeded;

                case LicenseStatus.UniqueUsageDaysExceeded:
                    return StringsCtb.LicenseStatusUniqueUsageDaysExceeded;

                case LicenseStatus.ExecutionsExceeded:
                    return StringsCtb.LicenseStatusExecutionsExceeded;

                case LicenseStatus.EvaluationlTampered:
                    return StringsCtb.LicenseStatusEvaluationlTampered;

                case LicenseStatus.InstancesExceeded:
                    return StringsCtb.LicenseStatusInstancesExceeded;

                case LicenseStatus.RunTimeExceeded:
                    return StringsCtb.LicenseStatusRunTimeExceeded;

                case LicenseStatus.CumulativeRunTimeExceeded:
                    return StringsCtb.LicenseStatusCumulativeRunTimeExceeded;

                case LicenseStatus.ServiceNotificationFailed:
                    return StringsCtb.LicenseStatusServiceNotificationFailed;

                case LicenseStatus.HostAssemblyDifferent:
                    return StringsCtb.LicenseStatusHostAssemblyDifferent;

                case LicenseStatus.StrongNameVerificationFailed:
                    return StringsCtb.LicenseStatusStrongNameVerificationFailed;

                case LicenseStatus.Deactivated:
                    return StringsCtb.LicenseStatusDeactivated;

                case LicenseStatus.DomainInvalid:
                    return StringsCtb.LicenseStatusDomainInvalid;

                case LicenseStatus.DateRollbackDetected:
                    return StringsCtb.LicenseStatusDateRollbackDetected;

                case LicenseStatus.LocalTimeInvalid:
                    return StringsCtb.LicenseStatusLocalTimeInvalid;

                case LicenseStatus.CryptoLicensingModuleTampered:
                    return StringsCtb.LicenseStatusCryptoLicensingModuleTampered;

                case LicenseStatus.RemoteSessionDetected:
                    return StringsCtb.LicenseStatusRemoteSessionDetected;

                case LicenseStatus.LicenseServerMachineCodeInvalid:
                    return StringsCtb.LicenseStatusLicenseServerMachineCodeInvalid;

                // InValid is a separate member from Valid and has its own resource text.
                case LicenseStatus.InValid:
                        return StringsCtb.LicenseStatusInValid;

                case LicenseStatus.EvaluationExpired:
                    return StringsCtb.LicenseStatusEvaluationExpired;

                case LicenseStatus.GenericFailure:
                    return StringsCtb.LicenseStatusGenericFailure;

                case LicenseStatus.DebuggerDetected:
                    return StringsCtb.LicenseStatusDebuggerDetected;
            }
            // Any value without a case, including combined flags or members added later, returns
            // the enum's own ToString text instead of a resource string.
            return status.ToString();
        }
    }
}
