/*
 * Turns the PageOrientation enum into localized display items and into the Word processing
 * PageOrientationValues. GetList ignores the value it extends and lists every enum member with its
 * friendly name. GetFriendlyName maps Portrait and Landscape to localized strings and any other
 * value to an empty string.
 */
using Dravidor.Business;
using DocumentFormat.OpenXml.Wordprocessing;

namespace RalnoVel.TelriRex.Business
{
    public static class PageOrientationExtensions
    {
        public static DisplayValueItems GetList(this PageOrientation thisValue)
        {
            DisplayValueItems list = new DisplayValueItems();

            foreach (PageOrientation v in System.Enum.GetValues(typeof(PageOrientation)))
            {
                list.Add(GetFriendlyName(v), v);
            }

            return list;
        }

        public static string GetFriendlyName(this PageOrientation value)
        {
            switch (value)
            {
                case PageOrientation.Portrait:
                    return Dravidor.Business.StringsBiz.Portrait;
                case PageOrientation.Landscape:
                    return Dravidor.Business.StringsBiz.Landscape;
            }

            return string.Empty;
        }

        public static PageOrientationValues ToPageOrientationValues(this PageOrientation value)
        {
            // Any value other than Portrait, including one outside the two named members, converts
            // to Landscape.
            if (value == PageOrientation.Portrait)
            {
                return PageOrientationValues.Portrait;
            }
            else
            {
                return PageOrientationValues.Landscape;
            }
        }
    }
}
