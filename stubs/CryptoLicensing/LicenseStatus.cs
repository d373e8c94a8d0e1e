// Stand-in for LogicNP.CryptoLicensing.LicenseStatus and LicenseStorageMode.
using System;

namespace LogicNP.CryptoLicensing
{
    [Flags]
    public enum LicenseStatus
    {
        Valid = 0,
        NotValidated = 1 << 0,
        SerialCodeInvalid = 1 << 1,
        SignatureInvalid = 1 << 2,
        MachineCodeInvalid = 1 << 3,
        Expired = 1 << 4,
        UsageModeInvalid = 1 << 5,
        ActivationFailed = 1 << 6,
        UsageDaysExceeded = 1 << 7,
        UniqueUsageDaysExceeded = 1 << 8,
        ExecutionsExceeded = 1 << 9,
        EvaluationlTampered = 1 << 10,
        GenericFailure = 1 << 11,
        InstancesExceeded = 1 << 12,
        RunTimeExceeded = 1 << 13,
        CumulativeRunTimeExceeded = 1 << 14,
        ServiceNotificationFailed = 1 << 15,
        HostAssemblyDifferent = 1 << 16,
        StrongNameVerificationFailed = 1 << 17,
        Deactivated = 1 << 18,
        DebuggerDetected = 1 << 19,
        DomainInvalid = 1 << 20,
        DateRollbackDetected = 1 << 21,
        LocalTimeInvalid = 1 << 22,
        CryptoLicensingModuleTampered = 1 << 23,
        RemoteSessionDetected = 1 << 24,
        LicenseServerMachineCodeInvalid = 1 << 25,
        EvaluationExpired = 1 << 26,
        InValid = 1 << 27,
    }

    public enum LicenseStorageMode
    {
        None,
        Local,
        Registry,
        LocalAndRegistry,
    }
}
