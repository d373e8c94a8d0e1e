namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Extension methods for the <see cref="Business.IDocumentApplication"/> interface.
    /// </summary>
    public static class DocumentApplicationExtensions
    {
        public static void UpdateFields(this IDocumentApplication application, object applicationDocument)
        {
            DocumentRevision revision = application.GetDocumentRevision(applicationDocument);
            // Documents that do not map to a tracked revision are left untouched.
            if (revision == null) return;

            // Fill in the fields with the appropriate information.
            application.UpdateAllFields(applicationDocument, revision.Document, revision);
        }
    }
}
