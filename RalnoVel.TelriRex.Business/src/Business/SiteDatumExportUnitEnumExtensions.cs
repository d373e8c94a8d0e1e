/*
 * Maps a SiteDatumExportUnitEnum value to its display text from the StringsBiz resources.
 */
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    //-------------------------------------------------------------------------------------------
    public static class SiteDatumExportUnitEnumExtensions
    //-------------------------------------------------------------------------------------------
    {
        //---------------------------------------------------------------------------------------
        public static string GetFriendlyName(this SiteDatumExportUnitEnum value)
        //---------------------------------------------------------------------------------------
        {
            switch (value)
            {
                case SiteDatumExportUnitEnum.Millimetres:
                    return StringsBiz.Millimetres;
                case SiteDatumExportUnitEnum.Metres:
                    return StringsBiz.Metres;
            }

            // Any value other than Millimetres or Metres, such as an undefined integer cast to the
            // enum, gives an empty string instead of an exception.
            return string.Empty;
        }

    } // public static class SiteDatumExportUnitEnumExtensions
} // namespace RalnoVel.TelriRex.Business
