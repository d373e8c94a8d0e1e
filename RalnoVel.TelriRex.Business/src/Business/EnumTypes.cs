namespace RalnoVel.TelriRex.Business {
    using System;
    using Dravidor.Business.Csla;

    #region CheckPrint

    /// <summary>
    /// Stored as a byte, so every value must stay within 0 to 255.
    /// </summary>
    public enum CheckPrint : byte {
        None = 0,
        Request = 1,
        Approved = 2,
    }

    #endregion // CheckPrint

    #region DrawingOperator

    /// <summary>
    /// Drawing text
    /// a document is sometimes refered to as a drawing if it is a design type document
    /// in our system all documents are the core items, drawing can be more specific to designed types.
    /// </summary>
    public enum DrawingOperator {
        /// <summary>
        /// These values run 0 to 6 and do not line up with the DocumentOperatorEnum bits, so
        /// convert between the two by name, not by value.
        /// </summary>
        Drawn = 0,

        Checked = 1,

        Approved = 2,

        Designed = 3,

        Verified = 4,

        Directed = 5,

        Authorised = 6,
    }
  
    #endregion // DrawingOperator

    #region DocumentOperatorEnum

    /// <summary>
    /// Flags: each sign-off role is its own bit, so a document can hold several at once. All
    /// (0x00FF) is the eight roles from Created to Authorised together.
    /// </summary>
    [Flags]
    public enum DocumentOperatorEnum {
        None = 0,
        Created = 0x0001,
        Drawn = 0x0002,
        Checked = 0x0004,
        Approved = 0x0008,
        Designed = 0x0010,
        Verified = 0x0020,
        Directed = 0x0040,
        Authorised = 0x0080,
        All = 0x00FF,
    }

    #endregion // DocumentOperatorEnum

    #region DrawingExtension

    public enum DrawingExtension {
        Dwg = 0,
        Dwf = 1,
        Pdf = 2,
    }

    #endregion // DrawingExtension

    #region EmailToCcBcc

    /// <summary>
    /// Stored as a byte. None means the address is not used as a recipient.
    /// </summary>
    public enum EmailToCcBcc : byte {
        None = 0,
        To = 1,
        Cc = 2,
        Bcc = 3,
    }

    #endregion // EmailToCcBcc

    #region ComponentType

    /// <summary>
    /// Type of MODEL COMPONENT: Datum, Point
    /// </summary>
    [Flags]
    public enum ComponentType {
        /// <summary>
        /// All is the union of the defined component bits and must be widened whenever a new bit is
        /// added.
        /// </summary>
        None = 0,
        SiteDatum = 0x0001,
        SitePoint = 0x0002,
        All = SiteDatum | SitePoint,
    }

    #endregion // ComponentType
}
