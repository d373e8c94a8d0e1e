using System;
using System.Transactions;

namespace RalnoVel.TelriRex.Business
{
#if !SILVERLIGHT
  [Serializable]
  public class ProjectStats
  {
    public int DocumentCount { get; set; }
    public int DrawingCount { get; set; }
    public int EmailCount { get; set; }
    public int GenericObjectCount { get; set; }
    public int ModelCount { get; set; }
    public int OutIssueCount { get; set; }
  }
#endif
}
