//------------------------------------------------------------------------------
// Strongly typed access to StringsCtr.resx, the texts of RalnoVel.TelriRex.Reports.
//------------------------------------------------------------------------------

namespace RalnoVel.TelriRex.Reports
{
    using System.Globalization;
    using System.Resources;

    public class StringsCtr
    {
        private static ResourceManager s_resourceManager;

        internal StringsCtr()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("RalnoVel.TelriRex.Reports.StringsCtr", typeof(StringsCtr).Assembly);
                return s_resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string CreatingBoltReport => ResourceManager.GetString("CreatingBoltReport", Culture);
        public static string CreatingKissReport => ResourceManager.GetString("CreatingKissReport", Culture);
        public static string CreatingMarkNumberTrackingSheet => ResourceManager.GetString("CreatingMarkNumberTrackingSheet", Culture);
        public static string CreatingPaySheetReport => ResourceManager.GetString("CreatingPaySheetReport", Culture);
        public static string Detail => ResourceManager.GetString("Detail", Culture);
        public static string DraftingCost => ResourceManager.GetString("DraftingCost", Culture);
        public static string FabricationCost => ResourceManager.GetString("FabricationCost", Culture);
        public static string FaceSquareMetre => ResourceManager.GetString("FaceSquareMetre", Culture);
        public static string ItemSquareMetre => ResourceManager.GetString("ItemSquareMetre", Culture);
        public static string KilogramsPerMetreRange => ResourceManager.GetString("KilogramsPerMetreRange", Culture);
        public static string LengthIsInRemark => ResourceManager.GetString("LengthIsInRemark", Culture);
        public static string MarkNumberTrackingSheet => ResourceManager.GetString("MarkNumberTrackingSheet", Culture);
        public static string MaterialListPaySheetOptions => ResourceManager.GetString("MaterialListPaySheetOptions", Culture);
        public static string MaxKilogramsPerMetre => ResourceManager.GetString("MaxKilogramsPerMetre", Culture);
        public static string MinKilogramsPerMetre => ResourceManager.GetString("MinKilogramsPerMetre", Culture);
        public static string PaySheet => ResourceManager.GetString("PaySheet", Culture);
        public static string ReportType => ResourceManager.GetString("ReportType", Culture);
        public static string SelectMaterialListPaySheetReportTypeInstruction => ResourceManager.GetString("SelectMaterialListPaySheetReportTypeInstruction", Culture);
        public static string Summary => ResourceManager.GetString("Summary", Culture);
    }
}
