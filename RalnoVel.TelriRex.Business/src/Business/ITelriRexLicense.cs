namespace RalnoVel.TelriRex.Business {
    using System;
    using LogicNP.CryptoLicensing;
    using RalnoVel.TelriRex.Business.net.cloudapp.telrirexlicense;

    /// <summary>
    /// Covers the licence and evaluation state. Dispose is declared here instead of through
    /// IDisposable, so using blocks will not call it.
    /// </summary>
    public interface ITelriRexLicense {

        #region properties

        /// <summary>
        /// Gets the Product Name
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Gets the Product URL
        /// </summary>
        string ProductURL { get; }

        /// <summary>
        /// 
        /// </summary>
        int DaysRemaining { get; }

        /// <summary>
        /// 
        /// </summary>
        DateTime DateOrEvaluationExpires { get; }

        /// <summary>
        /// 
        /// </summary>
        string TimeBombCode { get; }

        /// <summary>
        /// Gets the license.
        /// </summary>
        CryptoLicense CryptoLicense { get; }

        /// <summary>
        /// 
        /// </summary>
        CustomerData CustomerData { get; }
        #endregion // properties

        #region Methods

        /// <summary>
        /// Sets up the Time Bomb
        /// </summary>
        /// <returns></returns>
        LicenseStatus SetUpTimeBomb();

        /// <summary>
        /// Checks or updates the license
        /// </summary>
        /// <returns></returns>
        LicenseStatus CheckOrUpdateLicense();

        /// <summary>
        /// 
        /// </summary>
        void Dispose();

        #endregion
    }
}
