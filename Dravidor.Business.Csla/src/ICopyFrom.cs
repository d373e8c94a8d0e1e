/*
 * Lets an object copy a value from another object for a given property.
 */
using Csla.Core;

namespace Dravidor.Business.Csla
{
  public interface ICopyFrom
  {
    void CopyFrom(object copyFrom, IPropertyInfo property);
  }
}
