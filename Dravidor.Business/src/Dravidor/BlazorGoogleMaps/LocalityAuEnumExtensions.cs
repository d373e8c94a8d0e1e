/*
 * Turns a LocalityAuEnum value into two things: a display label of place name then state, and a
 * latitude/longitude pair. Each is done by its own switch, and the two switches list the same 88
 * members in the same alphabetical order. Neither method keeps state or depends on the other, so
 * they can be called in any order. A member added to the enum must get a case in both switches.
 * Otherwise it falls to the defaults: StringsBiz.NoneBrackets for the label and (0, 0) for the
 * position.
 */
using Dravidor.Business;

namespace Dravidor.BlazorGoogleMaps
{
    /// <summary>
    /// For Extensions.
    /// </summary>
    public static class LocalityAuEnumExtensions
    {
        /// <summary>
        /// Friendly name of the locality, e.g. "Adelaide SA".
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetFriendlyName(this LocalityAuEnum value)
        {
            // Each case returns a string literal straight away, so no break is needed. For
            // example, AlburyNSW gives "Albury NSW" and BlueMountainsNSW gives "Blue Mountains
            // NSW", with spaces put back between the words of the name. Any value with no case
            // goes to default, including an integer cast to the enum that matches no member.
            switch (value)
            {
                // Cases are kept in the same alphabetical order as in GetLatLng. This lets a
                // maintainer compare the two switches line by line to check that both cover the
                // same members.
                case LocalityAuEnum.AdelaideSA: return "Adelaide SA";
                case LocalityAuEnum.AlbanyWA: return "Albany WA";
                case LocalityAuEnum.AlburyNSW: return "Albury NSW";
                case LocalityAuEnum.AraratVIC: return "Ararat VIC";
                case LocalityAuEnum.ArmadaleWA: return "Armadale WA";
                case LocalityAuEnum.ArmidaleNSW: return "Armidale NSW";
                case LocalityAuEnum.BairnsdaleVIC: return "Bairnsdale VIC";
                case LocalityAuEnum.BallaratVIC: return "Ballarat VIC";
                case LocalityAuEnum.BankstownNSW: return "Bankstown NSW";
                case LocalityAuEnum.BathurstNSW: return "Bathurst NSW";
                case LocalityAuEnum.BayswaterWA: return "Bayswater WA";
                case LocalityAuEnum.BenallaVIC: return "Benalla VIC";
                case LocalityAuEnum.BendigoVIC: return "Bendigo VIC";
                case LocalityAuEnum.BlueMountainsNSW: return "Blue Mountains NSW";
                case LocalityAuEnum.BrisbaneQLD: return "Brisbane QLD";
                case LocalityAuEnum.BrokenHillNSW: return "Broken Hill NSW";
                case LocalityAuEnum.BunburyWA: return "Bunbury WA";
                case LocalityAuEnum.BundabergQLD: return "Bundaberg QLD";
                case LocalityAuEnum.BurnieTAS: return "Burnie TAS";
                case LocalityAuEnum.BusseltonWA: return "Busselton WA";
                case LocalityAuEnum.CairnsQLD: return "Cairns QLD";
                case LocalityAuEnum.CampbelltownNSW: return "Campbelltown NSW";
                case LocalityAuEnum.CanberraACT: return "Canberra ACT";
                case LocalityAuEnum.CanningtonWA: return "Cannington WA";
                case LocalityAuEnum.CessnockNSW: return "Cessnock NSW";
                case LocalityAuEnum.CoffsHarbourNSW: return "Coffs Harbour NSW";
                case LocalityAuEnum.DarwinNT: return "Darwin NT";
                case LocalityAuEnum.DevonportTAS: return "Devonport TAS";
                case LocalityAuEnum.DubboNSW: return "Dubbo NSW";
                case LocalityAuEnum.FrankstonVIC: return "Frankston VIC";
                case LocalityAuEnum.FremantleWA: return "Fremantle WA";
                case LocalityAuEnum.GeelongVIC: return "Geelong VIC";
                case LocalityAuEnum.GladstoneQLD: return "Gladstone QLD";
                case LocalityAuEnum.GoldCoastQLD: return "Gold Coast QLD";
                case LocalityAuEnum.GosfordNSW: return "Gosford NSW";
                case LocalityAuEnum.GosnellsWA: return "Gosnells WA";
                case LocalityAuEnum.GoulburnNSW: return "Goulburn NSW";
                // This label ends with the full word "Victoria" rather than a short state code. So
                // splitting it on the last space gives "Victoria", while the other Victorian
                // labels give "VIC".
                case LocalityAuEnum.GreenvaleVictoria: return "Greenvale Victoria";
                case LocalityAuEnum.HobartTAS: return "Hobart TAS";
                case LocalityAuEnum.HorshamVIC: return "Horsham VIC";
                case LocalityAuEnum.IpswichQLD: return "Ipswich QLD";
                case LocalityAuEnum.JoondalupWA: return "Joondalup WA";
                case LocalityAuEnum.KalgoorlieWA: return "Kalgoorlie WA";
                case LocalityAuEnum.KarrathaWA: return "Karratha WA";
                case LocalityAuEnum.LatrobeCityVIC: return "Latrobe City VIC";
                case LocalityAuEnum.LauncestonTAS: return "Launceston TAS";
                case LocalityAuEnum.LithgowNSW: return "Lithgow NSW";
                case LocalityAuEnum.LiverpoolNSW: return "Liverpool NSW";
                case LocalityAuEnum.LoganCityQLD: return "Logan City QLD";
                case LocalityAuEnum.MackayQLD: return "Mackay QLD";
                case LocalityAuEnum.MandurahWA: return "Mandurah WA";
                case LocalityAuEnum.MelbourneVIC: return "Melbourne VIC";
                case LocalityAuEnum.MeltonVIC: return "Melton VIC";
                case LocalityAuEnum.MilduraVIC: return "Mildura VIC";
                case LocalityAuEnum.MountGambierSA: return "Mount Gambier SA";
                case LocalityAuEnum.MurrayBridgeSA: return "Murray Bridge SA";
                case LocalityAuEnum.NewcastleNSW: return "Newcastle NSW";
                // NorthAdelaideSA and AdelaideSA are separate members with separate labels.
                // Comparing labels tells them apart even though their coordinates in GetLatLng are
                // less than 0.02 degrees apart.
                case LocalityAuEnum.NorthAdelaideSA: return "North Adelaide SA";
                case LocalityAuEnum.OrangeNSW: return "Orange NSW";
                case LocalityAuEnum.PalmerstonNT: return "Palmerston NT";
                case LocalityAuEnum.PenrithNSW: return "Penrith NSW";
                case LocalityAuEnum.PerthWA: return "Perth WA";
                case LocalityAuEnum.PortAdelaideSA: return "Port Adelaide SA";
                case LocalityAuEnum.PortAugustaSA: return "Port Augusta SA";
                case LocalityAuEnum.PortPirieSA: return "Port Pirie SA";
                case LocalityAuEnum.QueanbeyanNSW: return "Queanbeyan NSW";
                case LocalityAuEnum.RedlandCityQLD: return "Redland City QLD";
                case LocalityAuEnum.RockhamptonQLD: return "Rockhampton QLD";
                case LocalityAuEnum.RockinghamWA: return "Rockingham WA";
                case LocalityAuEnum.SaleVIC: return "Sale VIC";
                case LocalityAuEnum.SheppartonVIC: return "Shepparton VIC";
                case LocalityAuEnum.SpearwoodWA: return "Spearwood WA";
                case LocalityAuEnum.SunshineCoastQLD: return "Sunshine Coast QLD";
                case LocalityAuEnum.SwanHillVIC: return "Swan Hill VIC";
                case LocalityAuEnum.SwanWA: return "Swan WA";
                case LocalityAuEnum.SydneyNSW: return "Sydney NSW";
                case LocalityAuEnum.TamworthNSW: return "Tamworth NSW";
                case LocalityAuEnum.TerreyHillsNSW: return "Terrey Hills NSW";
                case LocalityAuEnum.ThuringowaQLD: return "Thuringowa QLD";
                case LocalityAuEnum.ToowoombaQLD: return "Toowoomba QLD";
                case LocalityAuEnum.TownsvilleCityQLD: return "Townsville City QLD";
                case LocalityAuEnum.VictorHarborSA: return "Victor Harbor SA";
                case LocalityAuEnum.WangarattaVIC: return "Wangaratta VIC";
                case LocalityAuEnum.WannerooWA: return "Wanneroo WA";
                case LocalityAuEnum.WarrnamboolVIC: return "Warrnambool VIC";
                case LocalityAuEnum.WestmeadNSW: return "Westmead NSW";
                case LocalityAuEnum.WhyallaSA: return "Whyalla SA";
                case LocalityAuEnum.WollongongNSW: return "Wollongong NSW";
                // Unlisted values get the same NoneBrackets placeholder that IdCodeDto.SetNone
                // assigns to Code. A caller can compare against StringsBiz.NoneBrackets to spot a
                // value this switch does not cover.
                default: return StringsBiz.NoneBrackets;
            }
        }

        /// <summary>
        /// Latitude and longitude of the locality, or (0, 0) if unknown.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static (double, double) GetLatLng(this LocalityAuEnum value)
        {
            // Returns an unnamed tuple whose first item is latitude and second is longitude, in
            // decimal degrees. For example, SydneyNSW gives Item1 = -33.865143 and Item2 =
            // 151.2099. Latitude is negative because it is south of the equator. Longitude is
            // positive because it is east of Greenwich. Swapping the items would put the point far
            // outside Australia.
            switch (value)
            {
                // Every listed latitude lies between -12.462827 (DarwinNT) and -42.880554
                // (HobartTAS). Every listed longitude lies between 115.345833 (BusseltonWA) and
                // 153.399994 (GoldCoastQLD). So no real entry is (0, 0), and callers can treat (0,
                // 0) as "unknown" without any clash.
                case LocalityAuEnum.AdelaideSA: return (-34.92123, 138.599503);
                case LocalityAuEnum.AlbanyWA: return (-35.022778, 117.881386);
                case LocalityAuEnum.AlburyNSW: return (-36.08078, 146.916473);
                case LocalityAuEnum.AraratVIC: return (-37.283333, 142.916672);
                case LocalityAuEnum.ArmadaleWA: return (-32.153057, 116.014999);
                // A coordinate such as (-30.5, 151.649994) is a plain double literal. Values like
                // 151.649994 are stored to six decimal places, which is roughly ten centimetres of
                // precision.
                case LocalityAuEnum.ArmidaleNSW: return (-30.5, 151.649994);
                case LocalityAuEnum.BairnsdaleVIC: return (-37.833332, 147.616669);
                case LocalityAuEnum.BallaratVIC: return (-37.549999, 143.850006);
                case LocalityAuEnum.BankstownNSW: return (-33.91729, 151.035889);
                case LocalityAuEnum.BathurstNSW: return (-33.419998, 149.577774);
                case LocalityAuEnum.BayswaterWA: return (-31.886999, 115.906998);
                case LocalityAuEnum.BenallaVIC: return (-36.551945, 145.981674);
                case LocalityAuEnum.BendigoVIC: return (-36.757786, 144.278702);
                case LocalityAuEnum.BlueMountainsNSW: return (-33.700001, 150.300003);
                case LocalityAuEnum.BrisbaneQLD: return (-27.470125, 153.021072);
                case LocalityAuEnum.BrokenHillNSW: return (-31.956667, 141.467773);
                case LocalityAuEnum.BunburyWA: return (-33.333332, 115.633331);
                case LocalityAuEnum.BundabergQLD: return (-24.85, 152.350006);
                case LocalityAuEnum.BurnieTAS: return (-41.06361, 145.875275);
                case LocalityAuEnum.BusseltonWA: return (-33.647778, 115.345833);
                case LocalityAuEnum.CairnsQLD: return (-16.925491, 145.75412);
                case LocalityAuEnum.CampbelltownNSW: return (-34.064999, 150.814163);
                case LocalityAuEnum.CanberraACT: return (-35.282001, 149.128998);
                case LocalityAuEnum.CanningtonWA: return (-32.016998, 115.933998);
                case LocalityAuEnum.CessnockNSW: return (-32.834167, 151.355499);
                case LocalityAuEnum.CoffsHarbourNSW: return (-30.296276, 153.114136);
                case LocalityAuEnum.DarwinNT: return (-12.462827, 130.841782);
                case LocalityAuEnum.DevonportTAS: return (-41.180557, 146.34639);
                case LocalityAuEnum.DubboNSW: return (-32.256943, 148.601105);
                case LocalityAuEnum.FrankstonVIC: return (-38.133331, 145.116669);
                case LocalityAuEnum.FremantleWA: return (-32.056946, 115.743889);
                case LocalityAuEnum.GeelongVIC: return (-38.150002, 144.350006);
                case LocalityAuEnum.GladstoneQLD: return (-23.843138, 151.268356);
                case LocalityAuEnum.GoldCoastQLD: return (-28.016666, 153.399994);
                case LocalityAuEnum.GosfordNSW: return (-33.425018, 151.342224);
                case LocalityAuEnum.GosnellsWA: return (-32.071999, 115.995003);
                case LocalityAuEnum.GoulburnNSW: return (-34.754723, 149.618607);
                // This position belongs to the member whose label ends in "Victoria". Its
                // longitude of 144.8806 falls within the range of the other Victorian entries,
                // such as MelbourneVIC at 144.946457.
                case LocalityAuEnum.GreenvaleVictoria: return (-37.649967, 144.8806);
                case LocalityAuEnum.HobartTAS: return (-42.880554, 147.324997);
                case LocalityAuEnum.HorshamVIC: return (-36.716667, 142.199997);
                case LocalityAuEnum.IpswichQLD: return (-27.616667, 152.766663);
                case LocalityAuEnum.JoondalupWA: return (-31.745001, 115.766113);
                case LocalityAuEnum.KalgoorlieWA: return (-30.74889, 121.465836);
                case LocalityAuEnum.KarrathaWA: return (-20.736, 116.846001);
                case LocalityAuEnum.LatrobeCityVIC: return (-38.233334, 146.399994);
                case LocalityAuEnum.LauncestonTAS: return (-41.429825, 147.157135);
                case LocalityAuEnum.LithgowNSW: return (-33.483334, 150.149994);
                case LocalityAuEnum.LiverpoolNSW: return (-33.920921, 150.923141);
                case LocalityAuEnum.LoganCityQLD: return (-27.639168, 153.109451);
                case LocalityAuEnum.MackayQLD: return (-21.144337, 149.186813);
                case LocalityAuEnum.MandurahWA: return (-32.528889, 115.723053);
                case LocalityAuEnum.MelbourneVIC: return (-37.840935, 144.946457);
                case LocalityAuEnum.MeltonVIC: return (-37.683334, 144.583328);
                case LocalityAuEnum.MilduraVIC: return (-34.206841, 142.13649);
                case LocalityAuEnum.MountGambierSA: return (-37.824429, 140.783783);
                case LocalityAuEnum.MurrayBridgeSA: return (-35.117001, 139.266998);
                case LocalityAuEnum.NewcastleNSW: return (-32.916668, 151.75);
                case LocalityAuEnum.NorthAdelaideSA: return (-34.906101, 138.593903);
                case LocalityAuEnum.OrangeNSW: return (-33.283577, 149.101273);
                // PalmerstonNT and DarwinNT sit about 0.14 degrees apart in longitude. If these
                // pairs feed a map, the two markers will show close together but stay distinct.
                case LocalityAuEnum.PalmerstonNT: return (-12.480556, 130.983063);
                case LocalityAuEnum.PenrithNSW: return (-33.758011, 150.705444);
                case LocalityAuEnum.PerthWA: return (-31.953512, 115.857048);
                case LocalityAuEnum.PortAdelaideSA: return (-34.846111, 138.503052);
                case LocalityAuEnum.PortAugustaSA: return (-32.4925, 137.765839);
                case LocalityAuEnum.PortPirieSA: return (-33.185833, 138.016937);
                case LocalityAuEnum.QueanbeyanNSW: return (-35.353333, 149.234161);
                case LocalityAuEnum.RedlandCityQLD: return (-27.593294, 153.266418);
                case LocalityAuEnum.RockhamptonQLD: return (-23.375, 150.511673);
                case LocalityAuEnum.RockinghamWA: return (-32.280998, 115.726997);
                case LocalityAuEnum.SaleVIC: return (-38.099998, 147.066666);
                case LocalityAuEnum.SheppartonVIC: return (-36.383331, 145.399994);
                case LocalityAuEnum.SpearwoodWA: return (-32.105999, 115.782997);
                case LocalityAuEnum.SunshineCoastQLD: return (-26.65, 153.066666);
                case LocalityAuEnum.SwanHillVIC: return (-35.333332, 143.550003);
                case LocalityAuEnum.SwanWA: return (-31.895, 115.992996);
                // SydneyNSW is one of several nearby metropolitan members, along with
                // BankstownNSW, LiverpoolNSW, PenrithNSW, WestmeadNSW and TerreyHillsNSW. Each has
                // its own point, so distances between them are small but not zero.
                case LocalityAuEnum.SydneyNSW: return (-33.865143, 151.2099);
                case LocalityAuEnum.TamworthNSW: return (-31.083332, 150.916672);
                case LocalityAuEnum.TerreyHillsNSW: return (-33.683212, 151.224396);
                case LocalityAuEnum.ThuringowaQLD: return (-19.307222, 146.731674);
                case LocalityAuEnum.ToowoombaQLD: return (-27.566668, 151.949997);
                case LocalityAuEnum.TownsvilleCityQLD: return (-19.258965, 146.816956);
                case LocalityAuEnum.VictorHarborSA: return (-35.549999, 138.616669);
                case LocalityAuEnum.WangarattaVIC: return (-36.358334, 146.3125);
                case LocalityAuEnum.WannerooWA: return (-31.747, 115.803001);
                case LocalityAuEnum.WarrnamboolVIC: return (-38.383331, 142.483337);
                case LocalityAuEnum.WestmeadNSW: return (-33.80769, 150.987274);
                case LocalityAuEnum.WhyallaSA: return (-33.033333, 137.566666);
                case LocalityAuEnum.WollongongNSW: return (-34.425072, 150.893143);
                // The fallback (0, 0) is a sentinel rather than a place in Australia. Code that
                // plots or measures from this result should check for it first, or the point will
                // land far off the Australian coast.
                default: return (0D, 0D);
            }
        }
    }
}
