/*
 * Serializable pair that links a document property type value to a class name string.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyTypeClassNameDto
    {
        public DocumentPropertyTypeEnum         Type { get; set; }
        public String                           ClassName { get; set; }
    }
}
