/*
 * Extends ISelectable with a size naming which integer type, byte through long, holds the flag.
 */
namespace Dravidor.Business.Csla
{
  public enum SelectableFlagSize 
  {
    Byte,    
    Short,
    Int,      
    Long,     
  }

  public interface ISelectableFlag : ISelectable
  {
    SelectableFlagSize Size { get; }
  }
}
