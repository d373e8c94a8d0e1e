/*
 * Serializable pair of a document id and a string value.
 */
using Dravidor.Business;
using System;

namespace RalnoVel.TelriRex.DocumentManagement
{
    [Serializable()]
    public class DocumentIdStringValue
    {
        public Guid Id { get; set; }
        public string Value { get; set; }
    }
}
