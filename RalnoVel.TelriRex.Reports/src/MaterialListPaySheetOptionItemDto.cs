
/*
 * Holds one material list pay sheet option: a numbered item with its unit, an optional
 * kilograms-per-metre range, and drafting and fabrication costs.
 */
namespace RalnoVel.TelriRex.Reports
{
  public class MaterialListPaySheetOptionItemDto
  {
    public string Number { get; set; }
    public string Description { get; set; }
    public string Keyword { get; set; }
    public PaySheetUnitEnum Unit { get; set; }
    public bool IsLengthInRemark { get; set; }
    /// <summary>
    /// The weight range bounds may each be null.
    /// </summary>
    public int? MinKilogramsPerMetre { get; set; }
    public int? MaxKilogramsPerMetre { get; set; }
    public double DraftingCost { get; set; }
    public double FabricationCost { get; set; }
  }
}
