/*
 * Describes an editable, ordered entry with an id, a description and a delete flag.
 */
using Csla.Core;

namespace Dravidor.Business.Csla
{
  public interface ICategoricalDescription : ISortOrder,
    IEditableBusinessObject
  {
    System.Guid Id { get; }

    string Description { get; set; }

    bool CanDelete { get; }
  }
}
