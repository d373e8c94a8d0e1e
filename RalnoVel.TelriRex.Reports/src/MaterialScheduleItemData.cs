/*
 * Holds one material schedule line as report-ready values, with every field fixed in the
 * constructor and read-only afterwards. Text markers in the description and remark become readable
 * symbols. Length is rounded to a whole number. Masses and areas are rounded to two decimals. The
 * source type is kept both as its integer value and as a short friendly name.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Immutable once built, because all setters are private and only the constructor assigns them.
    /// </summary>
    internal class MaterialScheduleItemData
    {
        /// <summary>
        /// Replacement text for the diameter marker; the leading space keeps it apart from the text
        /// before it.
        /// </summary>
        private const string DIA = " dia";
        /// <summary>
        /// Replacement for the degree marker.
        /// </summary>
        private const string DEG = "°";

        public Guid MaterialScheduleId { get; private set; }
        public int Line { get; private set; }
        public string MemberMark { get; private set; }
        public string ItemTag { get; private set; }
        public int Quantity { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// Already rounded to a whole number when stored.
        /// </summary>
        public double Length { get; private set; }
        public string Grade { get; private set; }
        public string Treatment { get; private set; }
        public string MemberType { get; private set; }
        /// <summary>
        /// The mass and area values below are all rounded to two decimals when stored, for example
        /// 12.3456 becomes 12.35.
        /// </summary>
        public double GrossItemMass { get; private set; }
        public double GrossMass { get; private set; }
        public double ActualItemMass { get; private set; }
        public double ActualMass { get; private set; }
        public double GrossItemArea { get; private set; }
        public double GrossArea { get; private set; }
        public double ActualItemArea { get; private set; }
        public double ActualArea { get; private set; }
        public double GrossItemFaceArea { get; private set; }
        public double GrossFaceArea { get; private set; }
        public double ActualItemFaceArea { get; private set; }
        public double ActualFaceArea { get; private set; }
        public string HoleDiameter { get; private set; }
        public string DetailSheet { get; private set; }
        public string Remark { get; private set; }
        public string UserDefined1 { get; private set; }
        public string UserDefined2 { get; private set; }
        public string UserDefined3 { get; private set; }
        public string UserDefined4 { get; private set; }
        public string TypeCode { get; private set; }
        public string NcFile { get; private set; }
        public string DxfFile { get; private set; }
        /// <summary>
        /// Integer value of the MaterialScheduleItem.SourceType enum, which sorts or compares more
        /// easily than the name.
        /// </summary>
        public int SourceType { get; private set; }
        /// <summary>
        /// Short friendly name of the same source type, for display.
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Replaces both "%%c" and "%%C" with " dia"; the value must not be null, because Replace
        /// is called on it.
        /// </summary>
        private string ReplaceDiameter(string value)
        {
            return value.Replace("%%c", DIA).Replace("%%C", DIA);
        }

        /// <summary>
        /// Replaces both "%%d" and "%%D" with the degree sign; the value must not be null.
        /// </summary>
        private string ReplaceDegrees(string value)
        {
            return value.Replace("%%d", DEG).Replace("%%D", DEG);
        }

        /// <summary>
        /// Applies the degree replacement and then the diameter replacement. The two markers don't
        /// overlap, so the order makes no difference: "%%c20 at 45%%d" becomes " dia20 at 45°".
        /// </summary>
        private string ReplaceDiameterAndDegrees(string value)
        {
            return ReplaceDiameter(ReplaceDegrees(value));
        }

        /// <summary>
        /// Only description and remark go through marker replacement, so both must be non-null. The
        /// other strings are stored exactly as given.
        /// </summary>
        public MaterialScheduleItemData(Guid materialScheduleId, int line, int quantity, string memberMark, string itemTag,
            string description, double length, string grade, string treatment, string memberType,
            double grossItemMass, double grossMass, double actualItemMass, double actualMass, double grossItemArea, double grossArea,
            double actualItemArea, double actualArea, double grossItemFaceArea, double grossFaceArea,
            double actualItemFaceArea, double actualFaceArea, string holeDiameter, string detailSheet, string remark, string userDefined1,
            string userDefined2, string userDefined3, string userDefined4, string typeCode, string ncFile, string dxfFile, MaterialScheduleItem.SourceType sourceType)
        {
            MaterialScheduleId = materialScheduleId;
            Line = line;
            Quantity = quantity;
            MemberMark = memberMark;
            ItemTag = itemTag;
            Description = ReplaceDiameterAndDegrees(description);
            // Math.Round with no digit count rounds to the nearest even integer at a midpoint, so
            // 2500.5 becomes 2500 and 2501.5 becomes 2502.
            Length = Math.Round(length);
            Grade = grade;
            Treatment = treatment;
            MemberType = memberType;
            GrossItemMass = Math.Round(grossItemMass, 2);
            GrossMass = Math.Round(grossMass, 2);
            ActualItemMass = Math.Round(actualItemMass, 2);
            ActualMass = Math.Round(actualMass, 2);
            GrossItemArea = Math.Round(grossItemArea, 2);
            GrossArea = Math.Round(grossArea, 2);
            ActualItemArea = Math.Round(actualItemArea, 2);
            ActualArea = Math.Round(actualArea, 2);
            GrossItemFaceArea = Math.Round(grossItemFaceArea, 2);
            GrossFaceArea = Math.Round(grossFaceArea, 2);
            ActualItemFaceArea = Math.Round(actualItemFaceArea, 2);
            ActualFaceArea = Math.Round(actualFaceArea, 2);
            HoleDiameter = holeDiameter;
            DetailSheet = detailSheet;
            // Remark gets the same marker replacement as Description, so both columns show the
            // same symbols.
            Remark = ReplaceDiameterAndDegrees(remark);
            UserDefined1 = userDefined1;
            UserDefined2 = userDefined2;
            UserDefined3 = userDefined3;
            UserDefined4 = userDefined4;
            TypeCode = typeCode;
            NcFile = ncFile;
            DxfFile = dxfFile;
            // Both the integer form and the name come from the same enum argument, so the two
            // always match.
            SourceType = (int)sourceType;
            Source = sourceType.GetFriendlyNameShort();
        }
    }
}
