/*
 * Kinds of common string values, from address types to project tags, each given an explicit number
 * in blocks by area.
 */
namespace RalnoVel.TelriRex.Business {
    using Csla;
    using Dravidor.Business;

    #region CommonStringType

    /// <summary>
    /// Values are explicit, so declaring a new member anywhere leaves every existing number as it
    /// is.
    /// </summary>
    public enum CommonStringType {
        None = 0,
        AddressType = 100,
        EmailAddressType = 101,
        PhoneNumberType = 102,
        DrawingTag = 200,
        DrawingGroupCategory = 220,
        DrawingRevisionStatus = 250,
        DrawingRevisionDescription = 251,
        DrawingRevisionTag = 252,
        DocumentRelatedFileCode = 370,
        InIssueSubject = 401,
        OutIssueCategory = 500,
        OutIssueSubject = 501,
        EmailTag = 600,
        ModelTag = 700,
        CompanyTag = 800,
        ContactTag = 900,
        BookmarkTag = 1000,
        ProjectTag = 1100,
    }

    #endregion // CommonStringType
}
