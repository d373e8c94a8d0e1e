//------------------------------------------------------------------------------
// Strongly typed access to StringsSdc.resx, the texts of RalnoVel.SteelDetailer.TelriRex.
//------------------------------------------------------------------------------

namespace RalnoVel.SteelDetailer.TelriRex
{
    using System.Globalization;
    using System.Resources;

    public class StringsSdc
    {
        private static ResourceManager s_resourceManager;

        internal StringsSdc()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("RalnoVel.SteelDetailer.TelriRex.StringsSdc", typeof(StringsSdc).Assembly);
                return s_resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string BillOfMaterialListing => ResourceManager.GetString("BillOfMaterialListing", Culture);
        public static string ComponentSummary => ResourceManager.GetString("ComponentSummary", Culture);
        public static string Connections => ResourceManager.GetString("Connections", Culture);
        public static string Fittings => ResourceManager.GetString("Fittings", Culture);
        public static string GroupedByMember => ResourceManager.GetString("GroupedByMember", Culture);
        public static string ProprietaryItems => ResourceManager.GetString("ProprietaryItems", Culture);
        public static string SectionSummary => ResourceManager.GetString("SectionSummary", Culture);
        public static string ShippingSummary => ResourceManager.GetString("ShippingSummary", Culture);
        public static string StandardConnections => ResourceManager.GetString("StandardConnections", Culture);
    }
}
