using Csla;

namespace Dravidor.Business.Csla
{
    public static class CslaHelper
    {
        /// <summary>
        /// Windows Forms programs: a property change raises PropertyChanged for that property only,
        /// and the bound controls read the others again themselves.
        /// </summary>
        public static void SetApplicationContextPropertyChangedModeWindows()
        {
            ApplicationContext.PropertyChangedMode = ApplicationContext.PropertyChangedModes.Windows;
        }
    }
}
