using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A kind of report (e.g. a drawing register written as xlsx): the fields its templates can
    /// show and the options they can set.
    /// </summary>
    [Serializable]
    public class ReportTemplateType
    {
        public ReportTemplateType(int key, string name, string extension, string fileFilter,
            ReportTemplateFieldTypes fieldTypes, ReportTemplateOptionTypes optionTypes)
        {
            Key = key;
            Name = name ?? string.Empty;
            Extension = extension ?? string.Empty;
            FileFilter = fileFilter ?? string.Empty;
            FieldTypes = fieldTypes ?? new ReportTemplateFieldTypes();
            OptionTypes = optionTypes ?? new ReportTemplateOptionTypes();
        }

        /// <summary>
        /// Stored as the Type of the templates of this kind.
        /// </summary>
        public int Key { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Without the dot, e.g. "XLSX".
        /// </summary>
        public string Extension { get; private set; }

        /// <summary>
        /// For a file dialog: "description|pattern".
        /// </summary>
        public string FileFilter { get; private set; }

        /// <summary>
        /// E.g. "Drawing register XLSX".
        /// </summary>
        public string NameAndExtension
        {
            get { return Extension.Length == 0 ? Name : Name + " " + Extension; }
        }

        public ReportTemplateFieldTypes FieldTypes { get; private set; }

        public ReportTemplateOptionTypes OptionTypes { get; private set; }

        public override string ToString()
        {
            return NameAndExtension;
        }
    }

    /// <summary>
    /// Report template types; GetReportTemplateTypes gives those of every product and report
    /// plug-in (IReportTemplateTypeProvider) in the program's folder.
    /// </summary>
    [Serializable]
    public class ReportTemplateTypes : List<ReportTemplateType>
    {
        public ReportTemplateType GetReportTemplateType(int key)
        {
            return this.FirstOrDefault(t => t.Key == key);
        }

        /// <summary>
        /// The template types of all the IReportTemplateTypeProvider exports, in key order.
        /// </summary>
        public static ReportTemplateTypes GetReportTemplateTypes()
        {
            var types = new ReportTemplateTypes();
            foreach (var provider in new ReportTemplateTypeProviderConsumer().ReportTemplateTypeProviders)
                types.AddRange(provider.Value.GetReportTemplateTypes());
            types.Sort((a, b) => a.Key.CompareTo(b.Key));
            return types;
        }

        /// <summary>
        /// The template type of the key among those of all providers; null if none has it.
        /// </summary>
        public static ReportTemplateType FindReportTemplateType(int key)
        {
            return GetReportTemplateTypes().GetReportTemplateType(key);
        }

        public DisplayValueItems GetDisplayValueItems()
        {
            var items = new DisplayValueItems();
            foreach (var type in this)
                items.Add(type.NameAndExtension, type.Key);
            return items;
        }

        private class ReportTemplateTypeProviderConsumer : ExtensionConsumer
        {
            [ImportMany]
            public IEnumerable<Lazy<IReportTemplateTypeProvider>> ReportTemplateTypeProviders { get; private set; }
        }
    }

    /// <summary>
    /// A field (column) a template of a type can show, with its defaults.
    /// </summary>
    [Serializable]
    public class ReportTemplateFieldType
    {
        public ReportTemplateFieldType(int field, string friendlyName, bool isVisible, string header, AlignmentHorizontal alignmentHorizontal)
        {
            Field = field;
            FriendlyName = friendlyName ?? string.Empty;
            IsVisible = isVisible;
            Header = header ?? string.Empty;
            AlignmentHorizontal = alignmentHorizontal;
        }

        public int Field { get; private set; }
        public string FriendlyName { get; private set; }
        public bool IsVisible { get; private set; }
        public string Header { get; private set; }
        public AlignmentHorizontal AlignmentHorizontal { get; private set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    [Serializable]
    public class ReportTemplateFieldTypes : List<ReportTemplateFieldType>
    {
        public ReportTemplateFieldType Add(int field, string friendlyName, bool isVisible, string header)
        {
            return Add(field, friendlyName, isVisible, header, AlignmentHorizontal.General);
        }

        public ReportTemplateFieldType Add(int field, string friendlyName, bool isVisible, string header, AlignmentHorizontal alignmentHorizontal)
        {
            var fieldType = new ReportTemplateFieldType(field, friendlyName, isVisible, header, alignmentHorizontal);
            Add(fieldType);
            return fieldType;
        }

        public ReportTemplateFieldType GetFieldType(int field)
        {
            return this.FirstOrDefault(f => f.Field == field);
        }
    }

    /// <summary>
    /// An option a template of a type can set: its choices and default value.
    /// </summary>
    [Serializable]
    public class ReportTemplateOptionType
    {
        public ReportTemplateOptionType(int option, string friendlyName, DisplayValueItems displayValueItems, int defaultValue)
        {
            Option = option;
            FriendlyName = friendlyName ?? string.Empty;
            DisplayValueItems = displayValueItems;
            DefaultValue = defaultValue;
        }

        public int Option { get; private set; }
        public string FriendlyName { get; private set; }
        /// <summary>
        /// The choices; null when the value is free.
        /// </summary>
        public DisplayValueItems DisplayValueItems { get; private set; }
        public int DefaultValue { get; private set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    [Serializable]
    public class ReportTemplateOptionTypes : List<ReportTemplateOptionType>
    {
        public ReportTemplateOptionType Add(int option, string friendlyName, DisplayValueItems displayValueItems, int defaultValue)
        {
            var optionType = new ReportTemplateOptionType(option, friendlyName, displayValueItems, defaultValue);
            Add(optionType);
            return optionType;
        }

        public ReportTemplateOptionType GetOptionType(int option)
        {
            return this.FirstOrDefault(o => o.Option == option);
        }
    }
}
