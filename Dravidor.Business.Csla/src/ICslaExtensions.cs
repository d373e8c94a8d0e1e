/*
 * Declares members to dump edit levels and dirty state and to collect dirty objects.
 */
using System.Collections.Generic;

namespace Dravidor.Business.Csla
{
  public interface ICslaExtensions
  {
    void DumpAllEditLevels();

    void DumpAllIsDirty();

    List<object> GetIsDirty(List<object> list);
  }
}
