/*
 * Maps string keys to DocumentList values, enumerated in sorted key order.
 */
using RalnoVel.TelriRex.Business.Properties;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentListDictionary : SortedDictionary<string, DocumentList>
    {
    }
}
