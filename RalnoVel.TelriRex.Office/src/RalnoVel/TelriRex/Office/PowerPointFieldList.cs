/*
 * Holds every PowerPoint field of one field type and numbers new ones through NextInstance.
 */
using MsPowerPoint = Microsoft.Office.Interop.PowerPoint;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Office
{
    public class PowerPointFieldList : List<PowerPointField>
    {
        public DocumentFieldType FieldType { get; private set; }

        /// <summary>
        /// Null for an empty list, otherwise the highest instance plus one, with null counting as
        /// 0: instances {null, 2, 5} give 6 and {null} gives 1. So the first added field has no
        /// instance and the second gets 1.
        /// </summary>
        public int? NextInstance
        {
            get
            {
                if (Count == 0) return null;
                int instance = 0;
                foreach (PowerPointField field in this)
                {
                    int? i = field.Instance;
                    if (i != null)
                    {
                        if (i.Value > instance)
                            instance = i.Value;
                    }
                }
                return (instance + 1);
            }
        }

        public PowerPointFieldList(DocumentFieldType fieldType)
        {
            FieldType = fieldType;
        }

        public PowerPointField AddNewField(MsPowerPoint.Shape shape)
        {
            PowerPointField field = new PowerPointField(FieldType, shape, NextInstance);
            Add(field);
            return field;
        }

        /// <summary>
        /// Nullable equality lets a null argument find the field that has no instance.
        /// </summary>
        public PowerPointField GetField(int? instance)
        {
            foreach (PowerPointField field in this)
            {
                if (field.Instance == instance) return field;
            }
            return null;
        }

        public void RemoveByInstance(int? instance)
        {
            int index = Count;
            // Walking backwards keeps RemoveAt from shifting unchecked items, so every matching
            // field is removed.
            while (index-- > 0)
            {
                PowerPointField field = this[index];
                if (field.Instance == instance)
                    RemoveAt(index);
            }
        }
    }
}
