/*
 * Refreshes every field in an application document: the matching Document and DocumentRevision are
 * resolved from it first, then all three are passed to UpdateAllFields.
 */
#region Using directives


#endregion

namespace RalnoVel.TelriRex.DocumentManagement
  {
  public static class DocumentApplicationExtensions
    {
    public static void UpdateFields(this IDocumentApplication application, object applicationDocument)
      {
      Document document;
      DocumentRevision documentRevision;
      application.GetDocumentAndRevision(applicationDocument, out document, out documentRevision);
      application.UpdateAllFields(applicationDocument, document, documentRevision);
      }
    }
  }
