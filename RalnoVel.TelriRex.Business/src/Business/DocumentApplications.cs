/*
 * Keeps a process-wide registry of document application handlers keyed by their integer
 * application type. Handlers are registered with AddDocumentApplication and looked up with
 * GetDocumentApplication. A lookup for a type that has no registered handler, including any lookup
 * before the first registration, returns null.
 */
using System.Collections.Generic;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business.Csla;
using Csla;
using System.ComponentModel.DataAnnotations;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Data.Ef;
using Dravidor.Geometry;
using iTextSharp.text;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;

namespace RalnoVel.TelriRex.Business
{
    public static class DocumentApplications
    {
        #region Properties

        private static Dictionary<int, IDocumentApplication> s_documentApplicationDictionary;
        /// <summary>
        /// Creates the backing dictionary on first access, so the lookup and the registration can
        /// both use it without a separate initialisation call.
        /// </summary>
        private static Dictionary<int, IDocumentApplication> DocumentApplicationDictionary
        {
            get
            {
                if (s_documentApplicationDictionary == null)
                    s_documentApplicationDictionary = new Dictionary<int, IDocumentApplication>();
                return s_documentApplicationDictionary;
            }
        }

        #endregion

        #region Methods

        public static IDocumentApplication GetDocumentApplication(int applicationType)
        {
            IDocumentApplication application;
            if (DocumentApplicationDictionary.TryGetValue(applicationType, out application))
                return application;
            else
                return null;
        }

        public static void AddDocumentApplication(IDocumentApplication documentApplication)
        {
            // Assigning through the indexer replaces any handler already registered for the same
            // type instead of throwing, so the last registration wins.
            DocumentApplicationDictionary[documentApplication.ApplicationType] = documentApplication;
        }

        #endregion
    }
}
