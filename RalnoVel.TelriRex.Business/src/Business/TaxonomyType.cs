/*
 * Taxonomy kinds; None is zero and the default.
 */
namespace RalnoVel.TelriRex.Business
{
    public enum TaxonomyType
    {
        None,
        Company,
        Contact,
        Drawing,
        Email,
        Model,
        Bookmark
    }
}
