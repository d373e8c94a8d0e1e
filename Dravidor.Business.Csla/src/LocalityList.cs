using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Csla;
using Dravidor.BlazorGoogleMaps;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// The localities of a country, loaded once per country code. Australia's come from
    /// LocalityAuEnum ("Adelaide SA": the last word is the state; no postcodes); other countries
    /// have an empty list.
    /// </summary>
    [Serializable]
    public class LocalityList : CoreReadOnlyListBase<LocalityList, LocalityInfo>
    {
        private const string CODE_AUSTRALIA = "AU";

        private static readonly ConcurrentDictionary<string, LocalityList> s_lists = new ConcurrentDictionary<string, LocalityList>();

        /// <summary>
        /// Never null: a country without localities gives an empty list.
        /// </summary>
        public static LocalityList GetList(string countryCode)
        {
            countryCode = countryCode ?? string.Empty;
            return s_lists.GetOrAdd(countryCode, code => DataPortal.Fetch<LocalityList>(code));
        }

        public static Task<LocalityList> GetListAsync(string countryCode)
        {
            return Task.FromResult(GetList(countryCode));
        }

        /// <summary>
        /// The entry shown as the display text (ignoring case), or null.
        /// </summary>
        public LocalityInfo GetLocalityInfo(string display)
        {
            foreach (var info in this)
                if (string.Equals(info.Display, display, StringComparison.CurrentCultureIgnoreCase))
                    return info;
            return null;
        }

        /// <summary>
        /// The entry with the locality (ignoring case) and postcode, or null.
        /// </summary>
        public LocalityInfo GetLocalityInfo(string locality, string postCode)
        {
            foreach (var info in this)
                if (string.Equals(info.Locality, locality, StringComparison.CurrentCultureIgnoreCase) && info.PostCode == (postCode ?? string.Empty))
                    return info;
            return null;
        }

        [RunLocal]
        private void DataPortal_Fetch(string countryCode)
        {
            if (countryCode != CODE_AUSTRALIA) return;

            RaiseListChangedEvents = false;
            IsReadOnly = false;
            foreach (LocalityAuEnum value in Enum.GetValues(typeof(LocalityAuEnum)))
            {
                if (value == LocalityAuEnum.None) continue;
                string name = value.GetFriendlyName();
                int space = name.LastIndexOf(' ');
                if (space < 0) continue;
                Add(LocalityInfo.GetLocalityInfo(name.Substring(0, space), name.Substring(space + 1), string.Empty));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
