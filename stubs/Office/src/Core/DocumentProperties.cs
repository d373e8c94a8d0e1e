// Stand-in for Office: Microsoft.Office.Core (the Office shared library), the members the project calls.
// A document's custom and built-in properties live in the document file (docProps/custom.xml, core.xml,
// app.xml of an OpenXml file, or a sidecar file beside any other file), see OfficeStandIn.OfficeFile.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	public enum MsoDocProperties
	{
		msoPropertyTypeNumber = 1,
		msoPropertyTypeBoolean = 2,
		msoPropertyTypeDate = 3,
		msoPropertyTypeString = 4,
		msoPropertyTypeFloat = 5,
	}

	public enum MsoTriState
	{
		msoTrue = -1,
		msoFalse = 0,
		msoCTrue = 1,
		msoTriStateToggle = -3,
		msoTriStateMixed = -2,
	}

	public enum MsoShapeType
	{
		msoAutoShape = 1,
		msoChart = 3,
		msoGroup = 6,
		msoLine = 9,
		msoPicture = 13,
		msoTextBox = 17,
	}

	public enum RibbonControlSize
	{
		RibbonControlSizeRegular = 0,
		RibbonControlSizeLarge = 1,
	}

	/// <summary>The ribbon user interface handed to a ribbon's Load event.</summary>
	public interface IRibbonUI
	{
	}

	/// <summary>
	/// The custom or the built-in properties of one document. Names are matched without regard to
	/// case, as Office does; an unknown name makes the indexer throw.
	/// </summary>
	public class DocumentProperties : IEnumerable
	{
		private readonly List<DocumentProperty> m_items = new List<DocumentProperty>();

		internal DocumentProperties(bool isBuiltIn, Action changed)
		{
			IsBuiltIn = isBuiltIn;
			Changed = changed;
		}

		internal bool IsBuiltIn { get; }
		internal Action Changed { get; }

		public int Count => m_items.Count;

		public DocumentProperty this[object Index]
		{
			get
			{
				if (Index is string name)
				{
					var property = Find(name);
					if (property != null)
						return property;
				}
				else if (Index is int number && number >= 1 && number <= m_items.Count)
					return m_items[number - 1];
				throw new ArgumentException("Invalid procedure call or argument: no document property " + Index + ".");
			}
		}

		public DocumentProperty Add(string Name, bool LinkToContent, [Optional] object Type, [Optional] object Value, [Optional] object LinkSource)
		{
			if (IsBuiltIn)
				throw new COMException("Built-in document properties cannot be added.");
			if (LinkToContent)
				throw new NotSupportedException("Document properties linked to content are not supported by the Office stand-in.");
			if (string.IsNullOrEmpty(Name) || Find(Name) != null)
				throw new ArgumentException("Invalid procedure call or argument: the property '" + Name + "' exists already.");
			var type = Type is MsoDocProperties t ? t : Type is int i ? (MsoDocProperties)i : TypeOf(Value);
			var property = new DocumentProperty(this, Name, type, DocumentProperty.Coerce(type, Value));
			m_items.Add(property);
			Changed?.Invoke();
			return property;
		}

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		internal DocumentProperty Find(string name)
		{
			foreach (var property in m_items)
				if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
					return property;
			return null;
		}

		internal IEnumerable<DocumentProperty> Items => m_items;

		/// <summary>Adds a property read from a file, without marking the document changed.</summary>
		internal void Load(string name, MsoDocProperties type, object value) =>
			m_items.Add(new DocumentProperty(this, name, type, value));

		internal void Remove(DocumentProperty property)
		{
			if (IsBuiltIn)
				throw new COMException("Built-in document properties cannot be deleted.");
			m_items.Remove(property);
			Changed?.Invoke();
		}

		private static MsoDocProperties TypeOf(object value)
		{
			switch (value)
			{
				case bool _: return MsoDocProperties.msoPropertyTypeBoolean;
				case DateTime _: return MsoDocProperties.msoPropertyTypeDate;
				case int _: case short _: case byte _: return MsoDocProperties.msoPropertyTypeNumber;
				case double _: case float _: case decimal _: case long _: return MsoDocProperties.msoPropertyTypeFloat;
				default: return MsoDocProperties.msoPropertyTypeString;
			}
		}
	}

	/// <summary>One document property; a value set is converted to the property's type.</summary>
	public class DocumentProperty
	{
		private readonly DocumentProperties m_parent;
		private object m_value;

		internal DocumentProperty(DocumentProperties parent, string name, MsoDocProperties type, object value)
		{
			m_parent = parent;
			Name = name;
			Type = type;
			m_value = value;
		}

		public string Name { get; }

		public MsoDocProperties Type { get; }

		public object Value
		{
			get => m_value ?? (Type == MsoDocProperties.msoPropertyTypeString ? string.Empty : null);
			set
			{
				m_value = Coerce(Type, value);
				m_parent.Changed?.Invoke();
			}
		}

		internal object RawValue => m_value;

		/// <summary>Sets the value read from a file, without marking the document changed.</summary>
		internal void SetRaw(object value) => m_value = value;

		public void Delete() => m_parent.Remove(this);

		internal static object Coerce(MsoDocProperties type, object value)
		{
			if (value == null || value is System.Reflection.Missing)
				return null;
			try
			{
				var culture = CultureInfo.CurrentCulture;
				switch (type)
				{
					case MsoDocProperties.msoPropertyTypeBoolean: return Convert.ToBoolean(value, culture);
					case MsoDocProperties.msoPropertyTypeDate: return Convert.ToDateTime(value, culture);
					case MsoDocProperties.msoPropertyTypeNumber: return Convert.ToInt32(value, culture);
					case MsoDocProperties.msoPropertyTypeFloat: return Convert.ToDouble(value, culture);
					default: return Convert.ToString(value, culture);
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
			{
				throw new COMException("Type mismatch: '" + value + "' is no " + type + ".", ex);
			}
		}
	}
}
