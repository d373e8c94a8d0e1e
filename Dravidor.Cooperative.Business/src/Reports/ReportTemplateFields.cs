/*
 * Holds the fields of one report template, one item per field type, each with its visibility,
 * header, alignment and sort order. A new list copies each field type's defaults with sort orders
 * 0, 1, 2 and so on. A fetched list uses the stored rows where they exist and appends defaults for
 * any field type that has no row. Report code reads the visible fields sorted by SortOrder and
 * then Field, and MoveField renumbers every item after a move. Each item saves itself by building
 * a new data row and either adding it or attaching it as modified on the template's context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The fields (columns) of a report template, one for each field of its type.
    /// </summary>
    [Serializable]
    public class ReportTemplateFields : CoreBusinessListBase<ReportTemplateFields, ReportTemplateField>
    {
        public ReportTemplateField GetField(int field)
        {
            // Returns null when no item has the key; if keys repeat, the first match wins.
            return this.FirstOrDefault(f => f.Field == field);
        }

        public bool IsFieldVisible(int field)
        {
            var item = GetField(field);
            // A field with no item counts as hidden.
            return item != null && item.IsVisible;
        }

        /// <summary>
        /// The visible fields in their order: the report's columns, left to right.
        /// </summary>
        public List<ReportTemplateField> GetSortedVisibleFields()
        {
            // Field breaks ties in SortOrder, so items with equal orders still come out in a fixed
            // column order.
            return this.Where(f => f.IsVisible).OrderBy(f => f.SortOrder).ThenBy(f => f.Field).ToList();
        }

        /// <summary>
        /// Moves the field one place up (-1) or down (+1) among the fields in their order.
        /// </summary>
        public void MoveField(int field, int offset)
        {
            // The move runs over all fields, hidden ones too, so one step can pass only a hidden
            // field. Example: A0 B1 C2 with MoveField(C, -1) gives A0 C1 B2.
            var sorted = this.OrderBy(f => f.SortOrder).ThenBy(f => f.Field).ToList();
            int index = sorted.FindIndex(f => f.Field == field);
            int newIndex = index + offset;
            // An unknown field, or a move past either end, leaves the list as it was.
            if (index < 0 || newIndex < 0 || newIndex >= sorted.Count) return;
            var item = sorted[index];
            sorted.RemoveAt(index);
            sorted.Insert(newIndex, item);
            // Every item is renumbered 0 to n-1, which also closes any gaps or repeats among the
            // old orders.
            for (int i = 0; i < sorted.Count; i++)
                sorted[i].SortOrder = i;
        }

        internal static ReportTemplateFields NewReportTemplateFields(ReportTemplateFieldTypes fieldTypes)
        {
            return DataPortal.CreateChild<ReportTemplateFields>(fieldTypes);
        }

        internal static ReportTemplateFields GetReportTemplateFields(ReportTemplateFieldTypes fieldTypes, Dravidor.Cooperative.DalEf.ReportTemplateField[] data)
        {
            return DataPortal.FetchChild<ReportTemplateFields>(fieldTypes, data);
        }

        public ReportTemplateFields()
        {
            // Items come only from the field types, so through binding the list can be neither
            // grown nor shrunk.
            AllowNew = false;
            AllowRemove = false;
        }

        private void Child_Create(ReportTemplateFieldTypes fieldTypes)
        {
            RaiseListChangedEvents = false;
            int sortOrder = 0;
            foreach (var fieldType in fieldTypes)
                Add(ReportTemplateField.NewReportTemplateField(fieldType, sortOrder++));
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The stored fields of the type in their order; a field the type has gained since the
        /// template was saved comes after them with its defaults (and is saved with the template).
        /// </summary>
        private void Child_Fetch(ReportTemplateFieldTypes fieldTypes, Dravidor.Cooperative.DalEf.ReportTemplateField[] data)
        {
            RaiseListChangedEvents = false;
            // New fields are placed after the highest stored order. Example: stored orders 0, 1
            // and 4 with two new field types give them 5 and 6.
            int sortOrder = data.Length == 0 ? 0 : data.Max(d => d.SortOrder) + 1;
            foreach (var fieldType in fieldTypes)
            {
                // The loop runs over the types only, so a stored row whose field the type no
                // longer has is skipped.
                var row = data.FirstOrDefault(d => d.Field == fieldType.Field);
                Add(row != null
                    ? ReportTemplateField.GetReportTemplateField(fieldType, row)
                    : ReportTemplateField.NewReportTemplateField(fieldType, sortOrder++));
            }
            RaiseListChangedEvents = true;
        }
    }

    [Serializable]
    public class ReportTemplateField : CoreBusinessBase<ReportTemplateField>
    {
        public static readonly PropertyInfo<int> FieldProperty = RP<int>(p => p.Field, StringsScb.Field);
        private int m_field;
        /// <summary>
        /// Has no setter: the key is fixed from the field type or from the stored row.
        /// </summary>
        public int Field
        {
            get { return GetProperty(FieldProperty, m_field); }
        }

        public static readonly PropertyInfo<string> FriendlyNameProperty = RP<string>(p => p.FriendlyName, Dravidor.Business.StringsBiz.Name);
        private string m_friendlyName = string.Empty;
        public string FriendlyName
        {
            get { return GetProperty(FriendlyNameProperty, m_friendlyName); }
        }

        public static readonly PropertyInfo<bool> IsVisibleProperty = RP<bool>(p => p.IsVisible, StringsScb.Visible);
        private bool m_isVisible;
        public bool IsVisible
        {
            get { return GetProperty(IsVisibleProperty, m_isVisible); }
            set { SetProperty(IsVisibleProperty, ref m_isVisible, value); }
        }

        public static readonly PropertyInfo<string> HeaderProperty = RP<string>(p => p.Header, StringsScb.Header);
        private string m_header = string.Empty;
        [StringLength(50)]
        public string Header
        {
            get { return GetProperty(HeaderProperty, m_header); }
            set { SetProperty(HeaderProperty, ref m_header, value); }
        }

        public static readonly PropertyInfo<AlignmentHorizontal> AlignmentHorizontalProperty = RP<AlignmentHorizontal>(p => p.AlignmentHorizontal, StringsScb.Alignment);
        private AlignmentHorizontal m_alignmentHorizontal;
        public AlignmentHorizontal AlignmentHorizontal
        {
            get { return GetProperty(AlignmentHorizontalProperty, m_alignmentHorizontal); }
            set { SetProperty(AlignmentHorizontalProperty, ref m_alignmentHorizontal, value); }
        }

        public static readonly PropertyInfo<int> SortOrderProperty = RP<int>(p => p.SortOrder, StringsScb.SortOrder);
        private int m_sortOrder;
        public int SortOrder
        {
            get { return GetProperty(SortOrderProperty, m_sortOrder); }
            set { SetProperty(SortOrderProperty, ref m_sortOrder, value); }
        }

        public override string ToString()
        {
            return m_friendlyName;
        }

        internal static ReportTemplateField NewReportTemplateField(ReportTemplateFieldType fieldType, int sortOrder)
        {
            return DataPortal.CreateChild<ReportTemplateField>(fieldType, sortOrder);
        }

        internal static ReportTemplateField GetReportTemplateField(ReportTemplateFieldType fieldType, Dravidor.Cooperative.DalEf.ReportTemplateField data)
        {
            return DataPortal.FetchChild<ReportTemplateField>(fieldType, data);
        }

        public ReportTemplateField()
        {
        }

        private void Child_Create(ReportTemplateFieldType fieldType, int sortOrder)
        {
            // Every value comes from the field type's defaults except the sort order, which the
            // list supplies.
            m_field = fieldType.Field;
            m_friendlyName = fieldType.FriendlyName;
            m_isVisible = fieldType.IsVisible;
            m_header = fieldType.Header;
            m_alignmentHorizontal = fieldType.AlignmentHorizontal;
            m_sortOrder = sortOrder;
        }

        private void Child_Fetch(ReportTemplateFieldType fieldType, Dravidor.Cooperative.DalEf.ReportTemplateField data)
        {
            m_field = data.Field;
            // The friendly name always comes from the type and is never stored; every other value
            // comes from the row.
            m_friendlyName = fieldType.FriendlyName;
            m_isVisible = data.IsVisible;
            m_header = data.Header;
            // The stored int is cast with no range check.
            m_alignmentHorizontal = (AlignmentHorizontal)data.AlignmentHorizontal;
            m_sortOrder = data.SortOrder;
        }

        private void Child_Insert(Guid reportTemplateId, EfDbContext context)
        {
            // Each item is saved at once on the shared context; fields added during Child_Fetch
            // are still new and end up here.
            context.ReportTemplateFields.Add(NewData(reportTemplateId));
            context.SaveChanges();
        }

        private void Child_Update(Guid reportTemplateId, EfDbContext context)
        {
            context.AttachAsModified(NewData(reportTemplateId));
            context.SaveChanges();
        }

        private Dravidor.Cooperative.DalEf.ReportTemplateField NewData(Guid reportTemplateId)
        {
            return new Dravidor.Cooperative.DalEf.ReportTemplateField
            {
                ReportTemplateId = reportTemplateId,
                Field = m_field,
                IsVisible = m_isVisible,
                Header = m_header = m_header.Trim(),
                AlignmentHorizontal = (int)m_alignmentHorizontal,
                SortOrder = m_sortOrder,
            };
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.Field; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Fields; }
        }
    }
}
