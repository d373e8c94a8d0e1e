//------------------------------------------------------------------------------
// Strongly typed access to StringsScb.resx, the shared texts of Dravidor.Cooperative.Business.
//------------------------------------------------------------------------------

namespace Dravidor.Cooperative.Business
{
    using System.Globalization;
    using System.Resources;

    public class StringsScb
    {
        private static ResourceManager s_resourceManager;

        internal StringsScb()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("Dravidor.Cooperative.Business.StringsScb", typeof(StringsScb).Assembly);
                return s_resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string Alignment => ResourceManager.GetString("Alignment", Culture);
        public static string Areas => ResourceManager.GetString("Areas", Culture);
        public static string CategoricalDataType => ResourceManager.GetString("CategoricalDataType", Culture);
        public static string CategoricalDataTypes => ResourceManager.GetString("CategoricalDataTypes", Culture);
        public static string ConnectTo0 => ResourceManager.GetString("ConnectTo0", Culture);
        public static string ConnectToDatabase => ResourceManager.GetString("ConnectToDatabase", Culture);
        public static string Deprecated => ResourceManager.GetString("Deprecated", Culture);
        public static string Drawing => ResourceManager.GetString("Drawing", Culture);
        public static string DrawingId => ResourceManager.GetString("DrawingId", Culture);
        public static string Drawings => ResourceManager.GetString("Drawings", Culture);
        public static string ExtendedData => ResourceManager.GetString("ExtendedData", Culture);
        public static string False => ResourceManager.GetString("False", Culture);
        public static string Field => ResourceManager.GetString("Field", Culture);
        public static string Fields => ResourceManager.GetString("Fields", Culture);
        public static string FolderType => ResourceManager.GetString("FolderType", Culture);
        public static string FolderTypeAbsolute => ResourceManager.GetString("FolderTypeAbsolute", Culture);
        public static string FolderTypeJob => ResourceManager.GetString("FolderTypeJob", Culture);
        public static string FolderTypeProject => ResourceManager.GetString("FolderTypeProject", Culture);
        public static string FolderTypeRelative => ResourceManager.GetString("FolderTypeRelative", Culture);
        public static string FolderTypeServer => ResourceManager.GetString("FolderTypeServer", Culture);
        public static string FolderTypeSiteFolderRelative => ResourceManager.GetString("FolderTypeSiteFolderRelative", Culture);
        public static string GenericClass => ResourceManager.GetString("GenericClass", Culture);
        public static string GenericClasses => ResourceManager.GetString("GenericClasses", Culture);
        public static string GenericObject => ResourceManager.GetString("GenericObject", Culture);
        public static string GenericObjects => ResourceManager.GetString("GenericObjects", Culture);
        public static string GenericObjectTypeNotEditable => ResourceManager.GetString("GenericObjectTypeNotEditable", Culture);
        public static string Header => ResourceManager.GetString("Header", Culture);
        public static string InternalName => ResourceManager.GetString("InternalName", Culture);
        public static string Job => ResourceManager.GetString("Job", Culture);
        public static string JobId => ResourceManager.GetString("JobId", Culture);
        public static string JobInternalName => ResourceManager.GetString("JobInternalName", Culture);
        public static string JobName => ResourceManager.GetString("JobName", Culture);
        public static string JobNo => ResourceManager.GetString("JobNo", Culture);
        public static string JobNoCaps => ResourceManager.GetString("JobNoCaps", Culture);
        public static string JobNumber => ResourceManager.GetString("JobNumber", Culture);
        public static string JobNumberDashName => ResourceManager.GetString("JobNumberDashName", Culture);
        public static string Jobs => ResourceManager.GetString("Jobs", Culture);
        public static string JobsFolder => ResourceManager.GetString("JobsFolder", Culture);
        public static string MaxDecimalValue => ResourceManager.GetString("MaxDecimalValue", Culture);
        public static string MaxIntegerValue => ResourceManager.GetString("MaxIntegerValue", Culture);
        public static string MaxStringLength => ResourceManager.GetString("MaxStringLength", Culture);
        public static string MinDecimalValue => ResourceManager.GetString("MinDecimalValue", Culture);
        public static string MinIntegerValue => ResourceManager.GetString("MinIntegerValue", Culture);
        public static string MinStringLength => ResourceManager.GetString("MinStringLength", Culture);
        public static string Model => ResourceManager.GetString("Model", Culture);
        public static string ModelId => ResourceManager.GetString("ModelId", Culture);
        public static string Models => ResourceManager.GetString("Models", Culture);
        public static string NameSlashInternalName => ResourceManager.GetString("NameSlashInternalName", Culture);
        public static string ObjectNotFound => ResourceManager.GetString("ObjectNotFound", Culture);
        public static string Off => ResourceManager.GetString("Off", Culture);
        public static string On => ResourceManager.GetString("On", Culture);
        public static string Option => ResourceManager.GetString("Option", Culture);
        public static string Options => ResourceManager.GetString("Options", Culture);
        public static string PageOrientation => ResourceManager.GetString("PageOrientation", Culture);
        public static string PaperSize => ResourceManager.GetString("PaperSize", Culture);
        public static string PathContainsInvalidCharacters => ResourceManager.GetString("PathContainsInvalidCharacters", Culture);
        public static string PathMustBeAbsolute => ResourceManager.GetString("PathMustBeAbsolute", Culture);
        public static string PathMustBeRelative => ResourceManager.GetString("PathMustBeRelative", Culture);
        public static string ProjectFolders => ResourceManager.GetString("ProjectFolders", Culture);
        public static string ProjectId => ResourceManager.GetString("ProjectId", Culture);
        public static string PropertyType => ResourceManager.GetString("PropertyType", Culture);
        public static string PropertyTypes => ResourceManager.GetString("PropertyTypes", Culture);
        public static string ReportTemplate => ResourceManager.GetString("ReportTemplate", Culture);
        public static string ReportTemplateTypeNotFound => ResourceManager.GetString("ReportTemplateTypeNotFound", Culture);
        public static string ReportTemplates => ResourceManager.GetString("ReportTemplates", Culture);
        public static string SiteConfiguration => ResourceManager.GetString("SiteConfiguration", Culture);
        public static string SiteConfigurations => ResourceManager.GetString("SiteConfigurations", Culture);
        public static string SiteFolder => ResourceManager.GetString("SiteFolder", Culture);
        public static string SiteFolders => ResourceManager.GetString("SiteFolders", Culture);
        public static string SortOrder => ResourceManager.GetString("SortOrder", Culture);
        public static string Symbol => ResourceManager.GetString("Symbol", Culture);
        public static string Title => ResourceManager.GetString("Title", Culture);
        public static string True => ResourceManager.GetString("True", Culture);
        public static string Unit => ResourceManager.GetString("Unit", Culture);
        public static string UnitType => ResourceManager.GetString("UnitType", Culture);
        public static string UnitTypes => ResourceManager.GetString("UnitTypes", Culture);
        public static string Value => ResourceManager.GetString("Value", Culture);
        public static string Values => ResourceManager.GetString("Values", Culture);
        public static string Visible => ResourceManager.GetString("Visible", Culture);
    }
}
