//------------------------------------------------------------------------------
// Strongly typed access to StringsScw.resx, the texts of Dravidor.Cooperative.WindowsUI.
//------------------------------------------------------------------------------

namespace Dravidor.Cooperative.WindowsUI
{
    using System.Globalization;
    using System.Resources;

    public class StringsScw
    {
        private static ResourceManager s_resourceManager;

        internal StringsScw()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("Dravidor.Cooperative.WindowsUI.StringsScw", typeof(StringsScw).Assembly);
                return s_resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string CreateReport => ResourceManager.GetString("CreateReport", Culture);
        public static string CreatingReport => ResourceManager.GetString("CreatingReport", Culture);
        public static string DatabaseIsNew0 => ResourceManager.GetString("DatabaseIsNew0", Culture);
        public static string DatabaseIsOld0 => ResourceManager.GetString("DatabaseIsOld0", Culture);
        public static string DatabaseUpdateCaption => ResourceManager.GetString("DatabaseUpdateCaption", Culture);
        public static string DatabaseUpdateFailed => ResourceManager.GetString("DatabaseUpdateFailed", Culture);
        public static string DatabaseUpdated0 => ResourceManager.GetString("DatabaseUpdated0", Culture);
        public static string DefaultTemplate => ResourceManager.GetString("DefaultTemplate", Culture);
        public static string InvalidValue0 => ResourceManager.GetString("InvalidValue0", Culture);
        public static string NoReporter0 => ResourceManager.GetString("NoReporter0", Culture);
        public static string Update => ResourceManager.GetString("Update", Culture);
        public static string UpdatingDatabase0 => ResourceManager.GetString("UpdatingDatabase0", Culture);
    }
}
