/*
 * Describes one document field placed in a PowerPoint shape: its field type, the shape, an
 * optional instance number and a value. ShapeName combines the field name and instance, so field
 * "Title" with instance 2 gives "Title.2" and with no instance just "Title". FieldName is taken
 * from the field type once, in the constructor.
 */
using MsPowerPoint = Microsoft.Office.Interop.PowerPoint;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Office
{
    public class PowerPointField
    {
        public DocumentFieldType FieldType { get; private set; }
        public string FieldName { get; private set; }
        public int? Instance { get; set; }
        public MsPowerPoint.Shape Shape { get; private set; }
        public object Value { get; set; }

        public string ValueDisplay { get { return DocumentFieldTypeValueInfo.GetValueDisplay(Value); } }

        public string ShapeName
        {
            get
            {
                if (Instance != null)
                    return string.Format("{0}.{1}", FieldName, Instance.Value);
                else return FieldName;
            }
        }

        public PowerPointField(DocumentFieldType fieldType, MsPowerPoint.Shape shape, int? instance = null, object value=null)
        {
            FieldType = fieldType;
            FieldName = fieldType.GetFieldName();
            Shape = shape;
            Instance = instance;
            Value = value;
        }
    }
}
