/*
 * Postal address with three street lines, locality, state, post code and country code, all
 * settable strings.
 */
namespace Dravidor.Business {
    public interface IAddress {
        string Line1 { get; set; }
        string Line2 { get; set; }
        string Line3 { get; set; }
        string Locality { get; set; }
        string State { get; set; }
        string PostCode { get; set; }
        string CountryCode { get; set; }
    }
}
