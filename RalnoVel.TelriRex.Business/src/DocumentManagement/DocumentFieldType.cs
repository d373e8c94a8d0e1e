/*
 * Wraps one integer that names a document field of one of two kinds: values of zero or above are
 * DocumentPropertyTypeEnum members, and negative values are DocumentExtraPropertyType members.
 * Implicit conversions let either enum or a raw int be used wherever a DocumentFieldType is
 * expected. The metadata methods pick the enum by the sign of the stored value and forward to that
 * enum's extension methods. Name parsing and the full listing merge both enums into this one type.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public struct DocumentFieldType
    {
        /// <summary>
        /// The sign of this value is the only thing that tells the two kinds apart, and no
        /// conversion or setter checks its range.
        /// </summary>
        private int m_value;

        public DocumentFieldType(int value)
        {
            m_value = value;
        }
        #region operators
        public static implicit operator int(DocumentFieldType fieldType)
        {
            return fieldType.m_value;
        }

        public static implicit operator DocumentPropertyTypeEnum(DocumentFieldType fieldType)
        {
            return fieldType.DocumentPropertyType;
        }

        public static implicit operator DocumentExtraPropertyType(DocumentFieldType fieldType)
        {
            return fieldType.DocumentExtraPropertyType;
        }

        /// <summary>
        /// Any int is accepted, so a number with no matching enum member still yields a field type.
        /// </summary>
        public static implicit operator DocumentFieldType(int value)
        {
            return new DocumentFieldType(value);
        }

        public static implicit operator DocumentFieldType(DocumentPropertyTypeEnum value)
        {
            return new DocumentFieldType((int)value);
        }

        public static implicit operator DocumentFieldType(DocumentExtraPropertyType value)
        {
            return new DocumentFieldType((int)value);
        }

        #endregion

        #region Properties

        public int Value { get => m_value; set => m_value = value; }

        /// <summary>
        /// Reads as None for negative values so that an extra-property code is never cast into this
        /// enum; a stored -3, for example, gives None here.
        /// </summary>
        public DocumentPropertyTypeEnum DocumentPropertyType
        {
            get
            {
                if (IsDocumentFieldPropertyType)
                    return DocumentPropertyTypeEnum.None;
                else
                    return (DocumentPropertyTypeEnum)m_value;
            }

            // Stores the raw number, so the sign of the assigned enum value decides which kind the
            // field becomes.
            set
            {
                m_value = (int)value;
            }
        }

        /// <summary>
        /// Mirrors DocumentPropertyType and returns None for any stored value of zero or above.
        /// </summary>
        public DocumentExtraPropertyType DocumentExtraPropertyType
        {
            get
            {
                if (IsDocumentPropertyType)
                    return DocumentExtraPropertyType.None;
                else
                    return (DocumentExtraPropertyType)m_value;
            }

            set
            {
                m_value = (int)value;
            }
        }

        /// <summary>
        /// Zero falls on the property side, so only strictly negative values count as extra
        /// properties.
        /// </summary>
        public bool IsDocumentFieldPropertyType => m_value < 0;

        public bool IsDocumentPropertyType => m_value >= 0;
        #endregion

        #region methods
        /// <summary>
        /// The same sign check picks the enum in the three methods below, so an extra-property code
        /// always reaches the extra-property extensions.
        /// </summary>
        public IPropertyInfo GetPropertyInfo()
        {
            if (IsDocumentFieldPropertyType)
                return DocumentExtraPropertyType.GetPropertyInfo();
            else
            {
                return DocumentPropertyType.GetPropertyInfo();
            }
        }

        public string GetFriendlyName()
        {
            if (IsDocumentFieldPropertyType)
                return DocumentExtraPropertyType.GetFriendlyName();
            else
                return DocumentPropertyType.GetFriendlyName();
        }

        public string GetFieldName()
        {
            if (IsDocumentFieldPropertyType)
                return DocumentExtraPropertyType.GetFieldName();
            else
                return DocumentPropertyType.GetFieldName();
        }

        public DataTypeEnum GetDataType()
        {
            if (IsDocumentFieldPropertyType)
                return DocumentExtraPropertyType.GetDataType();
            else
                return DocumentPropertyType.GetDataType();
        }

        /// <summary>
        /// Extra-property names are tried first, so a name known to both enums resolves as an extra
        /// property. The second lookup writes instance again, so after a fall-through instance
        /// comes from the property lookup. Null is returned when neither lookup matches.
        /// </summary>
        public static DocumentFieldType? ToDocumentFieldType(string name, out int? instance)
        {
            DocumentExtraPropertyType? documentExtraPropertyType = DocumentExtraPropertyTypeExtensions.ToDocumentExtraPropertyType(name, out instance);
            // The nullable enum becomes a DocumentFieldType? through the implicit operator above.
            if (documentExtraPropertyType != null)
                return documentExtraPropertyType;

            DocumentPropertyTypeEnum? propertyType = DocumentPropertyTypeEnumExtensions.ToDocumentPropertyType(name, out instance);
            if (propertyType != null)
                return propertyType;

            return null;
        }

        public static List<DocumentFieldType> GetAllDocumentFieldTypes()
        {
            List<DocumentFieldType> list = new List<DocumentFieldType>();
            // Property values that are None or deprecated are left out, while every extra value is
            // added without filtering, so property entries always come before extra entries.
            foreach (DocumentPropertyTypeEnum fieldType in Enum.GetValues(typeof(DocumentPropertyTypeEnum)))
            {
                if (fieldType.IsNoneOrDeprecated())
                    continue;
                list.Add(fieldType);
            }
            foreach (DocumentExtraPropertyType fieldType in Enum.GetValues(typeof(DocumentExtraPropertyType)))
                list.Add(fieldType);
            return list;
        } 
        #endregion

    }
}
