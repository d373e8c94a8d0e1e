/*
 * A read-only name paired with a settable taxonomy string.
 */
namespace Dravidor.Business
{
    public interface IHasTaxonomy
    {
        string Name { get; }
        string Taxonomy { get; set; }
    }
}
