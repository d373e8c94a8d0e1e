/*
 * Objects offering one parameterless SanitiseValues operation that returns nothing.
 */
namespace Dravidor.Business {
    public interface ISanitiseValues {
        void SanitiseValues();
    }
}
