namespace Dravidor.Business {
    public static class PageOrientationEnumExtensions {
        /// <summary>
        /// Every PageOrientationEnum member in declaration order with its display name, for a
        /// combo box whose value is the enum.
        /// </summary>
        public static DisplayValueItems GetList() {
            return DisplayValueItems.GetList<PageOrientationEnum>(
                value => value == PageOrientationEnum.Landscape ? StringsBiz.Landscape : StringsBiz.Portrait);
        }
    }
}
