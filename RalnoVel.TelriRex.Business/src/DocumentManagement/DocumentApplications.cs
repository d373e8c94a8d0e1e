/*
 * Keeps a static lookup from an integer application type to the IDocumentApplication registered
 * for it, in a dictionary built on first access. AddDocumentApplication fills it and
 * GetDocumentApplication reads it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace RalnoVel.TelriRex.DocumentManagement {

	public static class DocumentApplications {
		public static IDocumentApplication GetDocumentApplication(int applicationType) {
			IDocumentApplication documentApplication;
			if(DocumentApplicationDictionary.TryGetValue(applicationType, out documentApplication)) {
				return documentApplication;
			} else {
				// An unregistered type gives null rather than throwing.
				return null;
			}
		}

		public static void AddDocumentApplication(IDocumentApplication documentApplication) {
			// Indexer assignment, so registering a second application with the same
			// ApplicationType replaces the first instead of throwing.
			DocumentApplicationDictionary[documentApplication.ApplicationType] = documentApplication;
		}

		private static Dictionary<int, IDocumentApplication> DocumentApplicationDictionary {
			get {
				if(s_documentApplicationDictionary == null) s_documentApplicationDictionary = new Dictionary<int, IDocumentApplication>();
				return s_documentApplicationDictionary;
			}
		}
		private static Dictionary<int, IDocumentApplication> s_documentApplicationDictionary = null;
	}

}
