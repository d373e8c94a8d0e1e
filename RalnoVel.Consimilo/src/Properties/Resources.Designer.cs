namespace RalnoVel.Consimilo.Properties
{
    /// <summary>
    /// The images of Consimilo (Properties/Resources.resx).
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() { }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("RalnoVel.Consimilo.Properties.Resources", typeof(Resources).Assembly);

        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static global::System.Drawing.Icon Consimilo => (global::System.Drawing.Icon)ResourceManager.GetObject("Consimilo", resourceCulture);

        public static global::System.Drawing.Bitmap ConsimiloLogoWithText120x41 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConsimiloLogoWithText120x41", resourceCulture);

        public static global::System.Drawing.Bitmap RalnoVelLogoWithText237x41 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("RalnoVelLogoWithText237x41", resourceCulture);
    }
}
