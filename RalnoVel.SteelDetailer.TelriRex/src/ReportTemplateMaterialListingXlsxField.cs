namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Columns of the material listings; values are saved with the templates, so new fields go at
    /// the end.
    /// </summary>
    public enum ReportTemplateMaterialListingXlsxField
    {
        JobNumber = 0,
        JobName,
        DrawingNumber,
        DrawingRevisionCode,
        MemberMark,
        ItemTag,
        Quantity,
        Description,
        Length,
        TotalLength,
        Grade,
        Treatment,
        MemberType,
        GrossItemMass,
        GrossMass,
        ActualItemMass,
        ActualMass,
        GrossItemArea,
        GrossArea,
        ActualItemArea,
        ActualArea,
        GrossItemFaceArea,
        GrossFaceArea,
        ActualItemFaceArea,
        ActualFaceArea,
        HoleDiameter,
        DetailSheet,
        Remark,
        UserDefined1,
        UserDefined2,
        UserDefined3,
        UserDefined4,
        TypeCode,
        Source,
        Section,
    }
}
