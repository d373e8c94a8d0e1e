/*
 * Dictionary that maps DocumentFieldType keys to values of any type.
 */
using RalnoVel.TelriRex.Business;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentFieldTypeValueDictionary : Dictionary<DocumentFieldType, object>
    {
    }
}
