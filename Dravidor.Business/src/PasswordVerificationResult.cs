namespace Dravidor.Business
{
    /// <summary>
    /// Result type when verifying passwords
    /// </summary>
    public enum PasswordVerificationResult
    {
        /// <summary>
        /// Password verification failed
        /// </summary>
        Failed = 0,

        /// <summary>
        /// Password verification succeeded
        /// </summary>
        Success = 1,

        /// <summary>
        /// Password verification succeeded however, the password was encoded using a deprecated algorithm and should be rehashed and updated
        /// </summary>
        SuccessRehashNeeded = 2
    }
}
