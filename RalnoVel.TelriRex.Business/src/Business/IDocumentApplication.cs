namespace RalnoVel.TelriRex.Business {
    using System;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Csla;
    using RalnoVel.TelriRex.DocumentManagement;

    /// <summary>
    /// An interface describing document application functionality.
    /// </summary>
    public interface IDocumentApplication {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        int ApplicationType {
            // Declared as int instead of the ApplicationType enum, so callers must cast it.
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string DefaultExtension {
            get;
        }

        #endregion // public properties

        #region public methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newFileName"></param>
        /// <param name="applicationDocument"></param>
        void SaveAs(string oldFileName, string newFileName, object applicationDocument);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="pdfFileName"></param>
        void SaveAsPdf(string fileName, string pdfFileName);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="applicationDocument"></param>
        /// <param name="document"></param>
        /// <param name="revision"></param>
        /// <returns></returns>
        bool UpdateAllFields(object applicationDocument, Document document, DocumentRevision revision);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="applicationDocument"></param>
        /// <param name="document"></param>
        /// <returns></returns>
        bool CanUpdateFields(object applicationDocument, Document document);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="applicationDocument"></param>
        /// <returns></returns>
        DocumentRevision GetDocumentRevision(object applicationDocument);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="applicationDocument"></param>
        /// <returns></returns>
        string GetFilePath(object applicationDocument);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="applicationDocument"></param>
        /// <param name="documentId"></param>
        /// <param name="revisionId"></param>
        void StoreIds(object applicationDocument, Guid documentId, Guid revisionId);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="applicationDocument"></param>
        /// <returns></returns>
        bool IsReadOnly(object applicationDocument);

        #endregion // public methods
    }
}
