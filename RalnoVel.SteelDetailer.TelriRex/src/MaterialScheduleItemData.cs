/*
 * Holds one row of a material schedule as it is reported. The constructor copies the given values,
 * rounds length to a whole number and masses and areas to two decimals, and turns the %%c and %%d
 * codes in the description and remark into " dia" and "°". JobData, DrawingData and
 * MaterialScheduleData stay null until SetJobDrawingAndMaterialScheduleData runs. That method
 * follows MaterialScheduleId to the schedule, the schedule's DrawingId to the drawing, and the
 * drawing's JobId to the job. TotalLength is length times quantity, or 0 when either is zero or
 * the length is below a tiny tolerance.
 */
using RalnoVel.TelriRex.Business;
using System;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Serializable]
    public class MaterialScheduleItemData
    {
        public MaterialScheduleItemData(SteelDetailerReportTemplateTypeKey key, Guid materialScheduleId, int line, int quantity, string memberMark, string itemTag, string description, double length, string grade, string treatment, string memberType, double grossItemMass, double grossMass, double actualItemMass, double actualMass, double grossItemArea, double grossArea, double actualItemArea, double actualArea, double grossItemFaceArea, double grossFaceArea, double actualItemFaceArea, double actualFaceArea, string holeDiameter, string detailSheet, string remark, string userDefined1, string userDefined2, string userDefined3, string userDefined4, string typeCode, string ncFile, string dxfFile, MaterialScheduleItem.SourceType sourceType)
        {
            MaterialScheduleId = materialScheduleId;
            Line = line;
            Quantity = quantity;
            MemberMark = memberMark;
            ItemTag = itemTag;
            // Degree codes are replaced before diameter codes; description and remark must not be
            // null, since Replace is called on them and a null value throws
            // NullReferenceException.
            Description = ReplaceDiameterAndDegrees(description);
            // Math.Round with no digit count rounds to a whole number with ties to even: 1234.5
            // becomes 1234 and 1235.5 becomes 1236.
            Length = Math.Round(length);
            Grade = grade;
            Treatment = treatment;
            MemberType = memberType;
            // Masses and areas keep two decimals, also with ties to even; for example 3.14159 is
            // stored as 3.14.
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
            Remark = ReplaceDiameterAndDegrees(remark);
            UserDefined1 = userDefined1;
            UserDefined2 = userDefined2;
            UserDefined3 = userDefined3;
            UserDefined4 = userDefined4;
            TypeCode = typeCode;
            NcFile = ncFile;
            DxfFile = dxfFile;
            // The source is kept twice: as the enum's int value and as its short display name from
            // GetFriendlyNameShort.
            SourceType = (int)sourceType;
            Source = sourceType.GetFriendlyNameShort();
        }

        /// <summary>
        /// Lengths below this count as zero in TotalLength; negative lengths are below it as well.
        /// </summary>
        private const double TOLERANCE = 1e-10;

        /// <summary>
        /// Replaces %%c and %%C; the leading space is part of it, so "%%c22" becomes " dia22".
        /// </summary>
        private const string DIA = " dia";
        /// <summary>
        /// Replaces %%d and %%D, so "45%%d" becomes "45°".
        /// </summary>
        private const string DEG = "°";

        public Guid MaterialScheduleId { get; private set; }

        public int Line { get; private set; }

        public string MemberMark { get; private set; }

        public string ItemTag { get; private set; }

        public int Quantity { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// The constructor never sets Section, so it stays null until a caller assigns it; Section
        /// and Length are the only properties with public setters.
        /// </summary>
        public string Section { get; set; }

        public double Length { get; set; }

        public string Grade { get; private set; }

        public string Treatment { get; private set; }

        public string MemberType { get; private set; }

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

        public int SourceType { get; private set; }

        public string Source { get; private set; }

        public JobData JobData { get; private set; }

        public DrawingData DrawingData { get; private set; }

        public MaterialScheduleData MaterialScheduleData { get; private set; }

        /// <summary>
        /// Each lookup uses the result of the one before, so the order cannot change: schedule,
        /// then drawing, then job. A key missing from any dictionary makes its indexer throw
        /// KeyNotFoundException, and any properties already set before that stay set.
        /// </summary>
        internal void SetJobDrawingAndMaterialScheduleData(JobDataDictionary jobDataDictionary, DrawingDataDictionary drawingDataDictionary, MaterialScheduleDataDictionary materialScheduleDataDictionary)
        {
            MaterialScheduleData = materialScheduleDataDictionary[MaterialScheduleId];
            DrawingData = drawingDataDictionary[MaterialScheduleData.DrawingId];
            JobData = jobDataDictionary[DrawingData.JobId];
        }

        public double TotalLength
        {
            get
            {
                // Zero quantity gives 0 without looking at the length.
                if (Quantity == 0)
                    return 0;

                // Example: Length 6000 and Quantity 3 give 18000, while a length of 1e-11 gives 0
                // whatever the quantity.
                if (Length < TOLERANCE)
                    return 0;

                return Length * Quantity;
            }
        }

        private string ReplaceDiameter(string value)
        {
            return value.Replace("%%c", DIA).Replace("%%C", DIA);
        }

        private string ReplaceDegrees(string value)
        {
            return value.Replace("%%d", DEG).Replace("%%D", DEG);
        }

        /// <summary>
        /// Degrees first, then diameter; the result of ReplaceDegrees is the input to
        /// ReplaceDiameter.
        /// </summary>
        private string ReplaceDiameterAndDegrees(string value)
        {
            return ReplaceDiameter(ReplaceDegrees(value));
        }
    }
}
