/*
 * Models one bolt line of a drawing as a CSLA business object: its size, grade, fittings and
 * notes, each read and written through a registered PropertyInfo. Setting Description parses a
 * metric or inch-marked size out of the text into Diameter and Length, both in millimetres. Those
 * two values and Grade feed static mass calculators, which estimate bolt, nut and washer masses
 * from small size tables and cache each result in process-wide dictionaries. Create, fetch,
 * insert, update and delete go through the CSLA data portal to Entity Framework, with LastChanged
 * carried from fetch to update. A separate command deletes every bolt of a drawing at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Dravidor.Cooperative.Business;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.DalEf;
using System.Linq.Expressions;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A bolting component of a drawing
    /// </summary>
    [Serializable()]
    public class Bolt : CtBusinessBase<Bolt>, IHasId
    {
        #region Business Methods

        #region Private fields

        private string m_memberMark = string.Empty;
        private string m_location = string.Empty;
        private string m_description = string.Empty;

        /// <summary>
        /// Set only in DataPortal_Create, as a new Guid, or in DataPortal_Fetch. No property setter
        /// writes it, so it stays fixed for the object's life.
        /// </summary>
        private Guid m_id;
        /// <summary>
        /// Like m_memberMark, this is filled only at create or fetch. DrawingId and MemberMark
        /// expose no setter.
        /// </summary>
        private Guid m_drawingId;
        /// <summary>
        /// Multiplies the single-bolt mass in Mass, so a zero quantity gives a zero total.
        /// </summary>
        private int m_quantity;
        private double m_diameter;
        private double m_length;
        private string m_grade = string.Empty;
        private string m_tension = string.Empty;
        private string m_gripPly = string.Empty;
        private string m_treatment = string.Empty;
        /// <summary>
        /// Each of the five fitting counts below multiplies a per-item mass in the matching ...Mass
        /// property.
        /// </summary>
        private int m_loadWashers;
        private int m_extraWashers;
        private int m_bevelWashers;
        private int m_lockNuts;
        private int m_nylocNuts;

        private string m_note1 = string.Empty;
        private string m_note2 = string.Empty;

        /// <summary>
        /// Holds the stored row's LastChanged. Fetch loads it, each insert and update refreshes it,
        /// and update sends it back with the row.
        /// </summary>
        private DateTime m_lastChanged;

        #endregion

        #region Properties

        /// <summary>
        /// DataObjectField(true, true) marks Id as primary key and identity for data-bound
        /// designers and controls.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = CoreBusinessBase<Bolt>.RP(p => p.Id, StringsBiz.Id);
        /// <summary>
        /// Get the Id for this Bolt.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
        }

        public static readonly PropertyInfo<Guid> DrawingIdProperty = CoreBusinessBase<Bolt>.RP(p => p.DrawingId, StringsCtb.DrawingId);
        public Guid DrawingId
        {
            get { return GetProperty(DrawingIdProperty, m_drawingId); }
        }

        /// <summary>
        /// MemberMark has no setter. It comes from NewBolt or from fetch, and ToString returns it.
        /// </summary>
        public static readonly PropertyInfo<String> MemberMarkProperty = CoreBusinessBase<Bolt>.RP(p => p.MemberMark, StringsCtb.MemberMark);
        [StringLength(50)]
        public String MemberMark
        {
            get { return GetProperty(MemberMarkProperty, m_memberMark); }
        }

        public static readonly PropertyInfo<String> LocationProperty = CoreBusinessBase<Bolt>.RP(p => p.Location, StringsBiz.Location);
        [StringLength(50)]
        public String Location
        {
            get { return GetProperty(LocationProperty, m_location); }
            set { SetProperty(LocationProperty, ref m_location, value); }
        }

        public static readonly PropertyInfo<int> QuantityProperty = CoreBusinessBase<Bolt>.RP(p => p.Quantity, StringsBiz.Quantity);
        public int Quantity
        {
            get { return GetProperty(QuantityProperty, m_quantity); }
            set { SetProperty(QuantityProperty, ref m_quantity, value); }
        }

        public static readonly PropertyInfo<String> DescriptionProperty = CoreBusinessBase<Bolt>.RP(p => p.Description, StringsBiz.Description);
        [StringLength(50)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set
            {
                // SetProperty stores the new text in m_description before parsing starts, because
                // ExtractDiameterAndLength reads the field, not the value argument.
                SetProperty(DescriptionProperty, ref m_description, value);
                // Diameter and Length are overwritten only when a size is found. Text with no
                // recognised size keeps their old values, and both stay freely settable
                // afterwards.
                ExtractDiameterAndLength();
            }
        }
        /// <summary>
        /// The metric parse turns dashes into spaces and splits the text on spaces. It then scans
        /// each word that starts with one of the listed prefixes for digits, so a later matching
        /// word overwrites values set by an earlier one. For "M20x60", the digits "20" become the
        /// diameter at the 'x' and the remaining "60" become the length. A double quote anywhere in
        /// the text sends parsing to the imperial path instead.
        /// </summary>
        private void ExtractDiameterAndLength()
        {
            if (m_description.Contains("\""))
            {
                ExtractImperialDiameterAndLength();
                return;
            }
            // Replacing dashes splits "M20-60" into "M20" and "60". The second word has no listed
            // prefix, so only the diameter 20 is read.
            var descriptionWithoutDashes = m_description.Replace("-", " ");
            var descriptionSplit = descriptionWithoutDashes.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var word in descriptionSplit)
            {
                // Prefixes are case-sensitive StartsWith tests. A word such as "Type", which
                // starts with T, is scanned too, and the check below skips it because it holds no
                // digits.
                if (!(word.StartsWith("M")
                    || word.StartsWith("CS")
                    || word.StartsWith("PB")
                    || word.StartsWith("PBS")
                    || word.StartsWith("T")))
                    continue;
                string digits = string.Empty;
                bool gotX = false;
                foreach (var c in word)
                {
                    // At each lower-case 'x', the digits seen so far are tried as the diameter and
                    // the buffer restarts. An empty buffer fails int.TryParse and leaves Diameter
                    // unchanged. An upper-case 'X' is not a separator.
                    if (c == 'x')
                    {
                        TryParseDiameter(digits);
                        digits = string.Empty;
                        gotX = true;
                    }
                    // Every other non-digit is ignored, so a decimal point is lost: "M20.5x60"
                    // collects "205" before the x and sets Diameter to 205.
                    if (char.IsDigit(c))
                        digits += c.ToString();
                }
                if (digits == string.Empty)
                    continue;
                // With an 'x' present, the digits after the last one are the length.
                if (gotX)
                    TryParseLength(digits);
                else
                {
                    // Without an 'x', the run is split after its second digit, so "M2060" sets
                    // Length from "60". A run of two or fewer digits sets no length. "M20X60"
                    // takes this path too, because the X is skipped.
                    string diameterDigits = digits.SubstringIfLonger(2);
                    TryParseDiameter(diameterDigits);
                    if (digits.Length > 2)
                    {
                        string lengthDigits = digits.Substring(2);
                        TryParseLength(lengthDigits);
                    }
                }
            }
        }
        /// <summary>
        /// int.TryParse fails on empty, non-numeric or overflowing digits and leaves the property
        /// unchanged. On success the value goes through the Diameter setter and SetProperty, like
        /// any other edit.
        /// </summary>
        private void TryParseDiameter(string digits)
        {
            if (int.TryParse(digits, out int diameter))
                Diameter = diameter;
        }
        /// <summary>
        /// Follows the same rule as TryParseDiameter, applied to Length.
        /// </summary>
        private void TryParseLength(string digits)
        {
            if (int.TryParse(digits, out int length))
                Length = length;
        }
        /// <summary>
        /// Maps the common fractional inch sizes to millimetres, each being the fraction times
        /// 25.4. For example, 5/8 × 25.4 = 15.875. The fractions are tested before the whole inch.
        /// A whole number of inches written before the fraction is added to it.
        /// A description with none of these sizes leaves Diameter unchanged but still goes on to
        /// read the length.
        /// </summary>
        private void ExtractImperialDiameterAndLength()
        {
            // Only the first fraction in this chain that appears anywhere in the text is used,
            // whatever its position. "1\"" on its own gives exactly 25.4, with no whole-inch
            // prefix added.
            if (m_description.Contains("1/8\""))
                Diameter = 3.175 + WholeInchesInMm("1/8\"");
            else if (m_description.Contains("1/4\""))
                Diameter = 6.35 + WholeInchesInMm("1/4\"");
            else if (m_description.Contains("3/8\""))
                Diameter = 9.524999999999999 + WholeInchesInMm("3/8\"");
            else if (m_description.Contains("1/2\""))
                Diameter = 12.7 + WholeInchesInMm("1/2\"");
            else if (m_description.Contains("5/8\""))
                Diameter = 15.875 + WholeInchesInMm("5/8\"");
            else if (m_description.Contains("3/4\""))
                Diameter = 19.049999999999997 + WholeInchesInMm("3/4\"");
            else if (m_description.Contains("7/8\""))
                Diameter = 22.224999999999998 + WholeInchesInMm("7/8\"");
            else if (m_description.Contains("1\""))
                Diameter = INCH_IN_MM;

            // The length is the run of digits right after the first lower-case 'x', with
            // surrounding spaces trimmed. Parsing stops at the first non-digit, so in `x 3"` only
            // "3" is read. The number is read in inches and stored in millimetres, as Diameter is.
            int xPos = m_description.IndexOf('x');
            // With no lower-case 'x', no length is read, though Diameter may already have been set
            // above.
            if (xPos < 0)
                return;
            var lengthPart = m_description.Substring(xPos + 1).Trim();
            if (lengthPart == string.Empty)
                return;
            string digits = string.Empty;
            foreach(var c in lengthPart)
            {
                if (!char.IsDigit(c))
                    break;
                digits += c.ToString();
            }
            // For "5/8\" x 3\"", the run is "3", so Length becomes 3 × 25.4 = 76.2 mm beside
            // Diameter 15.875. A length written "2-1/2\"" stops at the dash and gives 50.8.
            if (int.TryParse(digits, out int length))
                Length = length * INCH_IN_MM;
        }
        /// <summary>
        /// Reads a whole-inch count written before the fraction and returns it in millimetres. In
        /// "1-1/2\"" the fraction starts at index 2, the character before it is '-', and the digit
        /// "1" before that gives 25.4, so Diameter becomes 12.7 + 25.4 = 38.1. Without a space or
        /// dash before the fraction, or without digits before that, it returns 0.
        /// </summary>
        private double WholeInchesInMm(string fraction)
        {
            int pos = m_description.IndexOf(fraction) - 1;
            // pos < 1 also covers a fraction at the very start of the text, where IndexOf gives 0
            // and pos is -1. It likewise covers a separator with nothing before it.
            if (pos < 1 || (m_description[pos] != ' ' && m_description[pos] != '-'))
                return 0.0;
            pos--;
            string digits = string.Empty;
            // Digits are prepended while walking left, so "12 1/2\"" reads "12" in order and adds
            // 304.8.
            while (pos >= 0 && char.IsDigit(m_description[pos]))
                digits = m_description[pos--] + digits;
            return int.TryParse(digits, out int inches) ? inches * INCH_IN_MM : 0.0;
        }

        public static readonly PropertyInfo<Double> DiameterProperty =
            CoreBusinessBase<Bolt>.RP(p => p.Diameter, StringsCtb.Diameter);
        public Double Diameter
        {
            get { return GetProperty(DiameterProperty, m_diameter); }
            set { SetProperty(DiameterProperty, ref m_diameter, value); }
        }
        /// <summary>
        /// Returns a metric size label rounded to whole millimetres: 15.875 gives "M16". Below 0.5,
        /// where the label would read "M0", it returns an empty string.
        /// </summary>
        public static string GetMDiameter(double diameter)
        {
            if (diameter < 0.5)
                return string.Empty;
            return string.Format("M{0:0.}", diameter);
        }

        public static readonly PropertyInfo<Double> LengthProperty =
            CoreBusinessBase<Bolt>.RP(p => p.Length, StringsCtb.Length);
        public Double Length
        {
            get { return GetProperty(LengthProperty, m_length); }
            set { SetProperty(LengthProperty, ref m_length, value); }
        }

        public static readonly PropertyInfo<String> GradeProperty = CoreBusinessBase<Bolt>.RP(p => p.Grade, StringsCtb.Grade);
        [StringLength(50)]
        public String Grade
        {
            get { return GetProperty(GradeProperty, m_grade); }
            set { SetProperty(GradeProperty, ref m_grade, value); }
        }

        public static readonly PropertyInfo<String> TensionProperty = CoreBusinessBase<Bolt>.RP(p => p.Tension, StringsCtb.Tension);
        [StringLength(50)]
        public string Tension
        {
            get { return GetProperty(TensionProperty, m_tension); }
            set { SetProperty(TensionProperty, ref m_tension, value); }
        }

        public static readonly PropertyInfo<String> GripPlyProperty = CoreBusinessBase<Bolt>.RP(p => p.GripPly, StringsCtb.GripPly);
        [StringLength(50)]
        public string GripPly
        {
            get { return GetProperty(GripPlyProperty, m_gripPly); }
            set { SetProperty(GripPlyProperty, ref m_gripPly, value); }
        }

        public static readonly PropertyInfo<String> TreatmentProperty = CoreBusinessBase<Bolt>.RP(p => p.Treatment, StringsCtb.Treatment);
        [StringLength(50)]
        public string Treatment
        {
            get { return GetProperty(TreatmentProperty, m_treatment); }
            set { SetProperty(TreatmentProperty, ref m_treatment, value); }
        }

        /// <summary>
        /// A leading space and lower case let the washer and nut display names below be built as a
        /// prefix word plus this suffix.
        /// </summary>
        private static readonly string WASHERS = " " + StringsCtb.Washers.ToLower();
        public static readonly PropertyInfo<int> LoadWashersProperty = CoreBusinessBase<Bolt>.RP(p => p.LoadWashers, StringsBiz.Load + WASHERS);
        public int LoadWashers
        {
            get { return GetProperty(LoadWashersProperty, m_loadWashers); }
            set { SetProperty(LoadWashersProperty, ref m_loadWashers, value); }
        }

        public static readonly PropertyInfo<int> ExtraWashersProperty = CoreBusinessBase<Bolt>.RP(p => p.ExtraWashers, StringsCtb.Extra + WASHERS);
        public int ExtraWashers
        {
            get { return GetProperty(ExtraWashersProperty, m_extraWashers); }
            set { SetProperty(ExtraWashersProperty, ref m_extraWashers, value); }
        }

        public static readonly PropertyInfo<int> BevelWashersProperty = CoreBusinessBase<Bolt>.RP(p => p.BevelWashers, StringsCtb.Bevel + WASHERS);
        public int BevelWashers
        {
            get { return GetProperty(BevelWashersProperty, m_bevelWashers); }
            set { SetProperty(BevelWashersProperty, ref m_bevelWashers, value); }
        }

        private static readonly string NUTS = " " + StringsCtb.Nuts.ToLower();
        public static readonly PropertyInfo<int> LockNutsProperty = CoreBusinessBase<Bolt>.RP(p => p.LockNuts, StringsCtb.Lock + NUTS);
        public int LockNuts
        {
            get { return GetProperty(LockNutsProperty, m_lockNuts); }
            set { SetProperty(LockNutsProperty, ref m_lockNuts, value); }
        }

        public static readonly PropertyInfo<int> NylocNutsProperty = CoreBusinessBase<Bolt>.RP(p => p.NylocNuts, StringsCtb.Nyloc + NUTS);
        public int NylocNuts
        {
            get { return GetProperty(NylocNutsProperty, m_nylocNuts); }
            set { SetProperty(NylocNutsProperty, ref m_nylocNuts, value); }
        }

        public static readonly PropertyInfo<String> Note1Property = CoreBusinessBase<Bolt>.RP(p => p.Note1, StringsBiz.Note + " 1");
        [StringLength(255)]
        public String Note1
        {
            get { return GetProperty(Note1Property, m_note1); }
            set { SetProperty(Note1Property, ref m_note1, value); }
        }

        public static readonly PropertyInfo<String> Note2Property = CoreBusinessBase<Bolt>.RP(p => p.Note2, StringsBiz.Note + " 2");
        [StringLength(255)]
        public String Note2
        {
            get { return GetProperty(Note2Property, m_note2); }
            set { SetProperty(Note2Property, ref m_note2, value); }
        }

        #endregion

        /// <summary>
        /// Override to provide a sensible textual representation of this instance
        /// </summary>
        /// <returns>The MemberMark as a string</returns>
        public override string ToString()
        {
            // Reads the field directly rather than through GetProperty.
            return m_memberMark;
        }

        #region Mass calculation

        /// <summary>
        /// These static caches are shared by every Bolt in the process. The code here only adds
        /// entries and never removes them, so each distinct key is computed once.
        /// </summary>
        private static Dictionary<string, double> s_boltNutWasherMassCache = new Dictionary<string, double>();
        private static Dictionary<string, double> s_boltMassCache = new Dictionary<string, double>();
        private static Dictionary<string, double> s_nutMassCache = new Dictionary<string, double>();
        private static Dictionary<string, double> s_extraWasherMassCache = new Dictionary<string, double>();

        /// <summary>
        /// Converts inch sizes in the imperial parser to millimetres.
        /// </summary>
        private const double INCH_IN_MM = 25.4;
        /// <summary>
        /// This is 7850 kg per cubic metre expressed per cubic millimetre. Each mass here is a
        /// volume in mm³ times this constant, which gives kilograms.
        /// </summary>
        private const double KG_PER_CUBIC_MM = 7.85E-6;
        /// <summary>
        /// Multiplies every computed bolt, nut and plain washer mass; at 1.0 it leaves them
        /// unchanged.
        /// </summary>
        private const double TOLERANCE_FACTOR = 1.0;

        public Double Mass
        {
            get
            {
                // Takes the per-bolt mass from CalculateMass and multiplies it by Quantity,
                // reading the fields each time the property is asked for. That mass is the bolt
                // plus one nut and one washer, unless the description contains "BoltOnly".
                return CalculateMass(m_description, m_diameter, m_length, m_grade) * m_quantity;
            }
        }

        public Double LoadWashersMass
        {
            get
            {
                // Load and bevel washers share one fixed per-size table that ignores grade. Sizes
                // outside that table contribute zero.
                return CalculateLoadOrBevelWasherMass(m_diameter, m_grade) * m_loadWashers;
            }
        }

        public Double ExtraWashersMass
        {
            get
            {
                // Extra washers use the plain washer geometry, the same as the washer counted
                // inside Mass.
                return CalculateWasherMass(m_diameter, m_grade) * m_extraWashers;
            }
        }

        public Double BevelWashersMass
        {
            get
            {
                return CalculateLoadOrBevelWasherMass(m_diameter, m_grade) * m_bevelWashers;
            }
        }

        public Double LockNutsMass
        {
            get
            {
                // Lock nuts and Nyloc nuts both use the plain nut geometry, so their per-item
                // masses are equal.
                return CalculateNutMass(m_diameter, m_grade) * m_lockNuts;
            }
        }

        public Double NylocNutsMass
        {
            get
            {
                return CalculateNutMass(m_diameter, m_grade) * m_nylocNuts;
            }
        }

        /// <summary>
        /// Adds one nut and one plain washer to the bolt mass and caches the total under a key
        /// built from all inputs. For grade "8.8", diameter 20 and length 60, the bolt is about
        /// 0.2385 kg, the nut 0.0863 kg and the washer 0.0256 kg, about 0.350 kg in total.
        /// </summary>
        public static double CalculateMass(string description, double diameter, double length, string grade)
        {
            // The "BoltOnly" test is case-sensitive, but the key is upper-cased afterwards.
            // Keeping the flag in the key stops a description written "BOLTONLY" from colliding
            // with one written "BoltOnly".
            bool boltOnly = description.Contains("BoltOnly");
            // The key rounds diameter and length to whole millimetres while the calculation uses
            // the exact values. So 15.875 and 16 share one entry, and whichever is computed first
            // is returned for both.
            string key = (description + "|" + diameter.ToString("0.") + "|" + length.ToString("0.") + "|" + grade + "|" + boltOnly.ToString()).ToUpper();
            if (!s_boltNutWasherMassCache.TryGetValue(key, out double mass))
            {
                mass = CalculateBoltMass(diameter, length, grade);
                if (!boltOnly)
                {
                    double nutMass = CalculateNutMass(diameter, grade);
                    double washerMass = CalculateWasherMass(diameter, grade);
                    mass += washerMass + nutMass;
                }
                s_boltNutWasherMassCache.Add(key, mass);
            }
            return mass;
        }

        /// <summary>
        /// The volume is a hexagonal head prism plus a full-diameter cylinder over the given
        /// length, in mm³, then converted to kilograms. For an unlisted grade or size the head
        /// geometry is zero, so only the shaft is counted.
        /// </summary>
        private static double CalculateBoltMass(double diameter, double length, string grade)
        {
            // This key has no description, so the entry is shared by every description with the
            // same rounded size and grade.
            string key = diameter.ToString("0.") + "|" + length.ToString("0.") + "|" + grade;
            if (!s_boltMassCache.TryGetValue(key, out double mass))
            {
                // Calculate the volume of material filling the bolt head's swept area. Could be more accurately done
                // with knowledge of rounded corners around edge but there complexity grows greatly.
                GetBoltHeadGeometry(diameter, grade, out double widthAcrossFlats, out double head_height);
                var areaOfHead = GetAreaOfHead(widthAcrossFlats);
                var head_volume = areaOfHead * head_height;

                // Calculate the volume of the main cylinder, the shaft.
                var areaOfShaft = GetAreaOfShaft(diameter);
                var shaft_volume = areaOfShaft * length;

                // For 8.8 M20 x 60, the head is 886.8 × 13 ≈ 11528 mm³ and the shaft 314.16 × 60 ≈
                // 18850 mm³. Together that is about 30378 mm³, or 0.2385 kg.
                var volume = head_volume + shaft_volume;

                mass = volume * KG_PER_CUBIC_MM;
                mass *= TOLERANCE_FACTOR;
                s_boltMassCache.Add(key, mass);
            }
            return mass;
        }

        /// <summary>
        /// Gives the area of a regular hexagon from its width across flats s as √3/2 × s², so s =
        /// 32 gives about 886.8 mm².
        /// </summary>
        private static double GetAreaOfHead(double widthAcrossFlats)
        {
            return Math.Sqrt(3.0) / 2.0 * widthAcrossFlats * widthAcrossFlats;
        }

        private static double GetAreaOfShaft(double diameter)
        {
            // Gives the area of a circle from its diameter, so 20 gives about 314.16 mm².
            return Math.PI * diameter * diameter / 4.0;
        }

        /// <summary>
        /// Looks up head width across flats and head height in mm by exact grade string and by
        /// diameter rounded to whole millimetres. "4.6" lists sizes 12, 16, 20, 24, 30 and 36, and
        /// "8.8" lists the same sizes without 12. Anything else, including a grade with stray
        /// spaces, leaves both outputs at 0.
        /// </summary>
        private static void GetBoltHeadGeometry(double diameter, string grade, out double widthAcrossFlats, out double headHeight)
        {
            widthAcrossFlats = 0.0;
            headHeight = 0.0;
            string key = diameter.ToString("0.");
            switch (grade)
            {
                case "4.6":
                    switch (key)
                    {
                        case "12":
                            widthAcrossFlats = 18.0;
                            headHeight = 8.0;
                            break;
                        case "16":
                            widthAcrossFlats = 24.0;
                            headHeight = 10.0;
                            break;
                        case "20":
                            widthAcrossFlats = 30.0;
                            headHeight = 13.0;
                            break;
                        case "24":
                            widthAcrossFlats = 36.0;
                            headHeight = 15.0;
                            break;
                        case "30":
                            widthAcrossFlats = 46.0;
                            headHeight = 19.0;
                            break;
                        case "36":
                            widthAcrossFlats = 55.0;
                            headHeight = 23.0;
                            break;
                    }
                    break;
                case "8.8":
                    switch (key)
                    {
                        case "16":
                            widthAcrossFlats = 27.0;
                            headHeight = 10.0;
                            break;
                        case "20":
                            widthAcrossFlats = 32.0;
                            headHeight = 13.0;
                            break;
                        case "24":
                            widthAcrossFlats = 41.0;
                            headHeight = 15.0;
                            break;
                        case "30":
                            widthAcrossFlats = 50.0;
                            headHeight = 19.0;
                            break;
                        case "36":
                            widthAcrossFlats = 60.0;
                            headHeight = 23.0;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Models the nut as a hexagonal prism with a round hole 1.5 mm wider than the bolt. For
        /// 8.8 M20, 886.8 − 363.1 ≈ 523.8 mm² times height 21 is about 11000 mm³, or 0.0863 kg. An
        /// unlisted size or grade gives zero height and so zero mass.
        /// </summary>
        public static double CalculateNutMass(double diameter, string grade)
        {
            string key = diameter.ToString("0.") + "|" + grade;
            if (!s_nutMassCache.TryGetValue(key, out double mass))
            {
                GetNutGeometry(diameter, grade, out double widthAcrossFlats, out double height);
                var areaOfHead = GetAreaOfHead(widthAcrossFlats);
                var areaOfShaft = GetAreaOfShaft(diameter + 1.5);
                var areaDifference = areaOfHead - areaOfShaft;
                var volume = areaDifference * height;
                mass = volume * KG_PER_CUBIC_MM;
                mass *= TOLERANCE_FACTOR;
                s_nutMassCache.Add(key, mass);
            }
            return mass;
        }

        /// <summary>
        /// Returns nut width across flats and height in mm, keyed like GetBoltHeadGeometry. The
        /// widths match the bolt head table, but the heights differ.
        /// </summary>
        private static void GetNutGeometry(double diameter, string grade, out double widthAcrossFlats, out double height)
        {
            widthAcrossFlats = 0.0;
            height = 0.0;
            string key = diameter.ToString("0.");
            switch (grade)
            {
                case "4.6":
                    switch (key)
                    {
                        case "12":
                            widthAcrossFlats = 18.0;
                            height = 11.0;
                            break;
                        case "16":
                            widthAcrossFlats = 24.0;
                            height = 15.0;
                            break;
                        case "20":
                            widthAcrossFlats = 30.0;
                            height = 18.0;
                            break;
                        case "24":
                            widthAcrossFlats = 36.0;
                            height = 21.0;
                            break;
                        case "30":
                            widthAcrossFlats = 46.0;
                            height = 25.0;
                            break;
                        case "36":
                            widthAcrossFlats = 55.0;
                            height = 30.0;
                            break;
                    }
                    break;
                case "8.8":
                    switch (key)
                    {
                        case "16":
                            widthAcrossFlats = 27.0;
                            height = 17.0;
                            break;
                        case "20":
                            widthAcrossFlats = 32.0;
                            height = 21.0;
                            break;
                        case "24":
                            widthAcrossFlats = 41.0;
                            height = 25.0;
                            break;
                        case "30":
                            widthAcrossFlats = 50.0;
                            height = 31.0;
                            break;
                        case "36":
                            widthAcrossFlats = 60.0;
                            height = 37.0;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Models a flat washer as an annulus with a hole 2 mm wider than the bolt. For 8.8 M20, an
        /// outside diameter of 39 gives 1194.6 mm² and the 22 mm hole 380.1 mm². The difference of
        /// 814.5 mm² times thickness 4 is about 3258 mm³, or 0.0256 kg. Unlisted sizes give zero
        /// thickness and zero mass.
        /// </summary>
        public static double CalculateWasherMass(double diameter, string grade)
        {
            string key = diameter.ToString("0.") + "|" + grade;
            if (!s_extraWasherMassCache.TryGetValue(key, out double mass))
            {
                GetWasherGeometry(diameter, grade, out double outsideDiameter, out double thickness);
                var inside_diameter = diameter + 2.0;
                var area = Math.PI * outsideDiameter * outsideDiameter / 4.0;
                var inside_area = Math.PI * inside_diameter * inside_diameter / 4.0;
                var areaDifference = area - inside_area;
                var volume = areaDifference * thickness;
                mass = volume * KG_PER_CUBIC_MM;
                mass *= TOLERANCE_FACTOR;
                s_extraWasherMassCache.Add(key, mass);
            }
            return mass;
        }

        /// <summary>
        /// Returns washer outside diameter and thickness in mm, using the same grade and size keys
        /// as the nut and head tables.
        /// </summary>
        private static void GetWasherGeometry(double diameter, string grade, out double outsideDiameter, out double thickness)
        {
            outsideDiameter = 0.0;
            thickness = 0.0;
            string key = diameter.ToString("0.");
            switch (grade)
            {
                case "4.6":
                    switch (key)
                    {
                        case "12":
                            outsideDiameter = 24.0;
                            thickness = 2.5;
                            break;
                        case "16":
                            outsideDiameter = 30.0;
                            thickness = 3.0;
                            break;
                        case "20":
                            outsideDiameter = 37.0;
                            thickness = 3.0;
                            break;
                        case "24":
                            outsideDiameter = 44.0;
                            thickness = 4.0;
                            break;
                        case "30":
                            outsideDiameter = 56.0;
                            thickness = 4.0;
                            break;
                        case "36":
                            outsideDiameter = 66.0;
                            thickness = 5.0;
                            break;
                    }
                    break;
                case "8.8":
                    switch (key)
                    {
                        case "16":
                            outsideDiameter = 34.0;
                            thickness = 4.0;
                            break;
                        case "20":
                            outsideDiameter = 39.0;
                            thickness = 4.0;
                            break;
                        case "24":
                            outsideDiameter = 50.0;
                            thickness = 4.0;
                            break;
                        case "30":
                            outsideDiameter = 60.0;
                            thickness = 4.0;
                            break;
                        case "36":
                            outsideDiameter = 72.0;
                            thickness = 4.0;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns a fixed mass in kilograms per washer for rounded sizes 16, 20, 24, 30 and 36.
        /// Grade is not used, and any other size, including 12, returns 0.
        /// </summary>
        public static double CalculateLoadOrBevelWasherMass(double diameter, string grade)
        {
            string key = diameter.ToString("0.");
            switch (key)
            {
                case "16":
                    return 0.018;
                case "20":
                    return 0.0363;
                case "24":
                    return 0.0604;
                case "30":
                    return 0.11;
                case "36":
                    return 0.156;
                default:
                    return 0.0;
            }
        }

        #endregion

        /// <summary>
        /// Add business rules
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Adds nothing beyond the base class's rules.
            base.AddBusinessRules();
        }

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="Bolt"/> object.
        /// </summary>
        /// <returns>A reference to the newly created <see cref="Bolt"/> object.</returns>
        public static Bolt NewBolt(Guid drawingId, string markName)
        {
            // Runs DataPortal_Create(CriteriaNew) through the data portal. The returned object is
            // new and reaches the database only when saved.
            return Csla.DataPortal.Create<Bolt>(new CriteriaNew(drawingId, markName));
        }

        /// <summary>
        /// Marked Serializable so it can pass through the data portal. Its two values are copied
        /// into the new Bolt's fields.
        /// </summary>
        [Serializable()]
        private class CriteriaNew
        {
            public Guid DrawingId { get; private set; }
            public string MemberMark { get; private set; }

            public CriteriaNew(Guid drawingId, string markName)
            {
                DrawingId = drawingId;
                MemberMark = markName;
            }
        }

        /// <summary>
        /// Routes to DataPortal_Fetch(Guid), where an Id with no matching row makes the Single call
        /// throw.
        /// </summary>
        public static Bolt GetBolt(Guid id)
        {
            return DataPortal.Fetch<Bolt>(id);
        }

        /// <summary>
        /// Routes to DataPortal_Delete(Guid) without loading the object first.
        /// </summary>
        public static void DeleteBolt(Guid id)
        {
            Csla.DataPortal.Delete<Bolt>(id);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Create a new object with nullable default values.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(CriteriaNew criteria)
        {
            // RunLocal keeps this on the client, so the Guid is assigned without a database round
            // trip. Every other field keeps its initial empty or zero value.
            m_id = Guid.NewGuid();
            m_drawingId = criteria.DrawingId;
            m_memberMark = criteria.MemberMark;
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Loads a <see cref="Bolt"/> object from the database.
        /// </summary>
        /// <param name="id">The Id of the <see cref="Bolt"/> to fetch.</param>
        private void DataPortal_Fetch(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Single throws when no row, or more than one row, has this Id.
                var data = manager.DbContext.Bolts.Where(b => b.Id == id).Single();
                // Fields are set directly rather than through setters. So the Description parser
                // does not run, and the stored Diameter and Length are kept as loaded.
                m_id = data.Id;
                m_drawingId = data.DrawingId;
                m_memberMark = data.MemberMark;
                m_location = data.Location;
                m_quantity = data.Quantity;
                m_description = data.Description;
                m_diameter = data.Diameter;
                m_length = data.Length;
                m_grade = data.Grade;
                m_tension = data.Tension;
                m_gripPly = data.GripPly;
                m_treatment = data.Treatment;
                m_loadWashers = data.LoadWashers;
                m_extraWashers = data.ExtraWashers;
                m_bevelWashers = data.BevelWashers;
                m_lockNuts = data.LockNuts;
                m_nylocNuts = data.NylocNuts;
                m_note1 = data.Note1;
                m_note2 = data.Note2;
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Inserts a new <see cref="Bolt"/> object in the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = manager.DbContext;
                var data = new RalnoVel.TelriRex.DalEf.Bolt();
                // SetData also trims some fields on this object, so after the insert the object
                // and the row agree.
                SetData(data);
                ctx.Bolts.Add(data);
                ctx.SaveChanges();
                // Keeps the entity's LastChanged after saving, so the next update sends that value
                // back with the row.
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Updates the <see cref="Bolt"/> row, checked against the LastChanged it was read with.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = manager.DbContext;
                // A fresh entity is built from this object instead of being reloaded, so every
                // column comes from the object's fields.
                var data = new RalnoVel.TelriRex.DalEf.Bolt();
                SetData(data);
                // This has to be set separately because SetData does not copy LastChanged.
                data.LastChanged = m_lastChanged;
                ctx.AttachAsModified(data);
                ctx.SaveChanges();
                // Taking the value after the save means a later save of this same object sends the
                // current value.
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Copies every persisted field except LastChanged onto the entity. Id is included, so
        /// insert and update address the row this object owns.
        /// </summary>
        private void SetData(RalnoVel.TelriRex.DalEf.Bolt data)
        {
            data.Id = m_id;
            data.DrawingId = m_drawingId;
            data.MemberMark = m_memberMark;
            data.Location = m_location;
            data.Quantity = m_quantity;
            data.Description = m_description;
            data.Diameter = m_diameter;
            data.Length = m_length;
            // Grade, Treatment and both notes are trimmed on the object as well as on the entity,
            // so the object matches what was stored. A trimmed grade such as "8.8" also matches
            // the mass tables exactly.
            m_grade = m_grade.Trim(); data.Grade = m_grade;
            data.Tension = m_tension;
            data.GripPly = m_gripPly;
            m_treatment = m_treatment.Trim(); data.Treatment = m_treatment;
            data.LoadWashers = m_loadWashers;
            data.ExtraWashers = m_extraWashers;
            data.BevelWashers = m_bevelWashers;
            data.LockNuts = m_lockNuts;
            data.NylocNuts = m_nylocNuts;
            m_note1 = m_note1.Trim(); data.Note1 = m_note1;
            m_note2 = m_note2.Trim(); data.Note2 = m_note2;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a loaded object reuses the Id-based delete.
            DataPortal_Delete(m_id);
        }

        /// <summary>
        /// Deletes the <see cref="Bolt"/> object with the given Id from the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Deletes by primary key through the context without consulting the object's other
                // fields.
                manager.DbContext.DeleteByPK<RalnoVel.TelriRex.DalEf.Bolt>(id);
            }
        }

        #endregion

        #region Bulk (delete) update helpers


        /// <summary>
        /// Removes all bolts of one drawing in a single data-portal command, instead of fetching
        /// and deleting each one.
        /// </summary>
        public static void DeleteBolts(Guid drawingId)
        {
            CommandDeleteBolts.Execute(drawingId);
        }

        [Serializable]
        private class CommandDeleteBolts : CslaCommandBase<CommandDeleteBolts>
        {
            /// <summary>
            /// Builds the command on the caller's side and hands it to the data portal, which then
            /// runs DataPortal_Execute.
            /// </summary>
            public static void Execute(Guid drawingId)
            {
                var commandDelete = new CommandDeleteBolts(drawingId);
                DataPortal.Execute<CommandDeleteBolts>(commandDelete);
            }

            public Guid DrawingId { get; private set; }

            private void Create(Guid drawingId)
            {
                DrawingId = drawingId;
            }

            private CommandDeleteBolts(Guid drawingId)
            {
                Create(drawingId);
            }

            /// <summary>
            /// Leaves DrawingId at Guid.Empty; Execute uses the private constructor instead.
            /// </summary>
            public CommandDeleteBolts()
            {
            }

            [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
                // Opens its own context directly rather than through DbContextManager and disposes
                // it once BoltDeleteByDrawing returns. The transaction scope covers the call.
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    ctx.BoltDeleteByDrawing(DrawingId);
                }
            }
        }

        #endregion


        /// <summary>
        /// Localized display names supplied to the base class.
        /// </summary>
        protected override string FriendlyNameSingular => StringsCtb.Bolt;

        protected override string FriendlyNamePlural => StringsCtb.Bolts;

        #endregion
    }
}
