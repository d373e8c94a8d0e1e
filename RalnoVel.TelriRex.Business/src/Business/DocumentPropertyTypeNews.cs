/*
 * Builds an editable list with one DocumentPropertyTypeNew for each disabled type in a
 * DocumentPropertyTypes list, in display-name order, using a child fetch.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyTypeNews : BusinessBindingListBase<DocumentPropertyTypeNews, DocumentPropertyTypeNew>
    {
      #region Factory Methods

      public static DocumentPropertyTypeNews GetDocumentPropertyTypeNews(DocumentPropertyTypes documentPropertyTypes)
        {
            return DataPortal.FetchChild<DocumentPropertyTypeNews>(documentPropertyTypes);
        }

        private void Child_Fetch(DocumentPropertyTypes documentPropertyTypes)
        {
            // A null source gives an empty list rather than an error.
            if (documentPropertyTypes == null)
                return;
            
            this.RaiseListChangedEvents = false;

            var alignment = documentPropertyTypes.OrderBy(t => t.DisplayName);
            foreach (DocumentPropertyType documentPropertyType in alignment)
            {
                // Enabled types are skipped, so only disabled ones end up in this list.
                // List-changed events stay off until the loop ends.
                if (documentPropertyType.IsEnabled)
                    continue;

                DocumentPropertyTypeNew documentPropertyTypeNew = DocumentPropertyTypeNew.GetDocumentPropertyTypeNew(documentPropertyType);

                this.Add(documentPropertyTypeNew);
            }

            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
