/*
 * Collects the shapes of a PowerPoint presentation whose names identify document fields, keyed by
 * field type with one list per type. BuildNames scans every slide and fills the lists from
 * scratch, one of the UpdateValues overloads then sets a value on each field, and StoreFields
 * writes those values back as shape text, so the three run in that order. GetField and the
 * RemoveField overloads look up or drop single fields by type and instance.
 */
using MsPowerPoint = Microsoft.Office.Interop.PowerPoint;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using System;
using System.Collections.Generic;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Office
{
    /// <summary>
    /// Groups recognised shapes by field type, creating a list the first time a type is seen.
    /// </summary>
    public class PowerPointFieldsDictionary : Dictionary<DocumentFieldType, PowerPointFieldList>
    {
        /// <summary>
        /// Called once for each recognised shape, so a type that appears on several slides gathers
        /// all of its shapes in one list.
        /// </summary>
        public PowerPointField AddNewField(DocumentFieldType fieldType, MsPowerPoint.Shape shape)
        {
            PowerPointFieldList list;
            if (!TryGetValue(fieldType, out list))
            {
                list = new PowerPointFieldList(fieldType);
                base.Add(fieldType, list);
            }

            return list.AddNewField(shape);
        }

        /// <summary>
        /// Build a list of recognised named shapes within the presentation
        /// </summary>
        /// <param name="presentation"></param>
        public void BuildNames(MsPowerPoint.Presentation presentation)
        {
            // First clear the list 
            Clear();

            foreach (MsPowerPoint.Slide slide in presentation.Slides)
            {
                foreach (MsPowerPoint.Shape shape in slide.Shapes)
                {
                    int? instance = null;
                    string shapeName = shape.Name;
                    DocumentFieldType? fieldType = DocumentFieldType.ToDocumentFieldType(shapeName, out instance);
                    if (fieldType == null)
                        continue;

                    PowerPointField field = AddNewField(fieldType.Value, shape);
                    // Overrides the instance AddNewField assigned with the one parsed from the
                    // shape name.
                    field.Instance = instance;
                    // The shape's current text is the starting value, which the UpdateValues
                    // overloads later replace.
                    field.Value = shape.TextEffect.Text;
                }
            }
        }

        public void UpdateValues(Document document)
        {
            DocumentFieldTypeValueDictionary values = document.GetAllValues((DocumentRevision)null);
            foreach (KeyValuePair<DocumentFieldType, PowerPointFieldList> kvp in this)
            {
                DocumentFieldType fieldType = kvp.Key;
                PowerPointFieldList list = kvp.Value;

                // One value per type is fetched and given to every shape of that type, so with
                // instances 1 and 2 of the same type both shapes get the same value.
                object value = document.GetValue(fieldType, null);
                foreach (PowerPointField field in list)
                    field.Value = value;
            }
        }

        /// <summary>
        /// Field types absent from values get null.
        /// </summary>
        public void UpdateValues(DocumentFieldTypeValueDictionary values)
        {
            foreach (KeyValuePair<DocumentFieldType, PowerPointFieldList> kvp in this)
            {
                DocumentFieldType fieldType = kvp.Key;
                PowerPointFieldList list = kvp.Value;

                object value = null;
                // On a miss value stays null, so StoreFields will write the display text of null
                // into those shapes.
                values.TryGetValue(fieldType, out value);
                foreach (PowerPointField field in list)
                    field.Value = value;
            }
        }

        /// <summary>
        /// Store the field values back into the shapes of the presentation.
        /// </summary>
        /// <param name="presentation"></param>
        /// <returns></returns>
        public bool StoreFields(MsPowerPoint.Presentation presentation)
        {
            // Turns true as soon as one shape's text actually changes; UpdateAllFields passes this
            // on as its own result.
            bool isReadWrite = false;

            foreach (KeyValuePair<DocumentFieldType, PowerPointFieldList> kvp in this)
            {
                DocumentFieldType fieldType = kvp.Key;
                PowerPointFieldList list = kvp.Value;

                // Update all instances
                foreach (PowerPointField field in list)
                {
                    // A failure on one shape is logged and the rest are still written.
                    try
                    {
                        MsPowerPoint.Shape shape = field.Shape;
                        if (shape == null)
                        {
                            // Fields with no shape are skipped and do not affect the result.
                            continue;
                        }
                        string valueDisplay = field.ValueDisplay;

                        // Update the value
                        if (shape.TextEffect.Text != valueDisplay)
                        {
                            // Because the text is compared first, a presentation whose shapes
                            // already show the values returns false.
                            shape.TextEffect.Text = valueDisplay;
                            isReadWrite = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Dump();
                    }
                }
            }
            return isReadWrite;
        }

        public PowerPointField GetField(DocumentFieldType fieldType, int? instance)
        {
            PowerPointFieldList list;
            // A type with no list gives null and no list is searched.
            if (!TryGetValue(fieldType, out list))
                return null;

            return list.GetField(instance);
        }

        public void RemoveField(DocumentFieldType fieldType, int? instance)
        {
            PowerPointFieldList list;
            // Unknown types are ignored; the type's list stays in the dictionary even if this
            // empties it, and StoreFields then just iterates it without work.
            if (TryGetValue(fieldType, out list))
                list.RemoveByInstance(instance);
        }

        public void RemoveField(PowerPointField excelNamedField)
        {
            // The list is found from the field's own FieldType, so a field whose type has no list
            // is ignored.
            PowerPointFieldList list;
            if (TryGetValue(excelNamedField.FieldType, out list))
                list.Remove(excelNamedField);
        }
    }
}
