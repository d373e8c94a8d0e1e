/*
 * Where a title is parsed relative to the number and revision; DontParse is the default.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
    public enum DocumentTitleParseType
    {
        DontParse, BeforeNumber, AfterNumber, BetweenNumberAndRevision, AfterRevision
    }
}
