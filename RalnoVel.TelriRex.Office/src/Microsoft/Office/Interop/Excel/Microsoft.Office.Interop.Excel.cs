namespace Microsoft.Office.Interop.Excel
{
	using Core;
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.CustomMarshalers;

	/// <summary>Contains information about a defined name. A defined name can refer to a cell, range of cells, formula, or constant value, and is valid at the local or workbook level. The Publisher property returns an object of type AddIn if the name was published from an add-in.</summary>
	[Guid("000208B9-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	[DefaultMember("_Default")]
	[ComImport]
	public interface Name
	{
		/// <summary>The string used to instantiate the object.</summary>
		[DispId(0)]
		string _Default
		{
			// PreserveSig returns the COM result unchanged instead of turning a failing HRESULT
			// into an exception.
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>Returns or sets the name as a string using A1-style references in the language of the macro.</summary>
		[DispId(110)]
		string Name
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(110)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(110)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>Returns or sets the formula that the defined name refers to. The formula is specified as a string.</summary>
		[DispId(6)]
		string Value
		{
			// Holds the formula the name refers to, not the cell value; a stored value can be read
			// from here without reading a range.
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>Returns the Range object that the name refers to. Read-only.</summary>
		[DispId(1160)]
		Range RefersToRange
		{
			// Fails or returns nothing when the name refers to a constant or formula rather than
			// cells.
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(1160)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>Represents a collection of defined names. Each defined name is a Name object.</summary>
	[Guid("000208B8-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	[DefaultMember("_Default")]
	[ComImport]
	public interface Names : IEnumerable
	{
		/// <summary>Returns an object that represents the specified defined name. Read-only.</summary>
		/// <param name="Index">The index number or defined name.</param>
		/// <param name="IndexLocal">Used only if Index is an integer. If supplied, specifies the local index (the index on the specified worksheet).</param>
		/// <param name="RefersTo">If supplied, must name a valid range to refer to by using A1-style notation in relation to the specified range. If Name refers to a valid reference when Excel is using R1C1-style notation, RefersTo, must also be supplied using R1C1-style notation.</param>
		/// <returns>Returns an object that represents the specified defined name. Read-only.</returns>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(170)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Name Item([In][Optional][MarshalAs(UnmanagedType.Struct)] object Index,
			[In][Optional][MarshalAs(UnmanagedType.Struct)] object IndexLocal,
			[In][Optional][MarshalAs(UnmanagedType.Struct)] object RefersTo);

		/// <param name="Index">The index number or defined name.</param>
		/// <param name="IndexLocal">Used only if Index is an integer. If supplied, specifies the local index (the index on the specified worksheet).</param>
		/// <param name="RefersTo">If supplied, must name a valid range to refer to by using A1-style notation in relation to the specified range. If Name refers to a valid reference when Excel is using R1C1-style notation, RefersTo, must also be supplied using R1C1-style notation.</param>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		Name _Default([In][Optional][MarshalAs(UnmanagedType.Struct)] object Index,
			[In][Optional][MarshalAs(UnmanagedType.Struct)] object IndexLocal,
			[In][Optional][MarshalAs(UnmanagedType.Struct)] object RefersTo);

		/// <summary>
		/// Dispatch id -4 is the standard COM enumerator id and lets foreach run over the names.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}

	/// <summary>Represents a cell, a row, a column, a selection of cells containing one or more contiguous blocks of cells, or a 3D range.</summary>
	[Guid("00020846-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	[ComImport]
	public interface Range : IEnumerable
	{
		/// <summary>Returns or sets the format code for the object.</summary>
		[DispId(193)]
		object NumberFormat
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(193)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(193)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
		/// <summary>Returns or sets the value of the range. Note that you must know the data type of the value you want to return. Examples include, but are not limited to, the Double, Currency, Boolean, and variant types.</summary>
		[IndexerName("Value")]
		[DispId(6)]
		object this[[In][Optional][MarshalAs(UnmanagedType.Struct)] object RangeValueDataType]
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: Optional]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}

	/// <summary>Represents a drawing-layer object such as a shape, picture or text box.</summary>
	[Guid("00024439-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	[ComImport]
	public interface Shape
	{
		/// <summary>Returns or sets the name of the object.</summary>
		[DispId(110)]
		string Name
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(110)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(110)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>Returns a TextEffectFormat object that contains text-effect formatting properties for the specified shape.</summary>
		[DispId(1702)]
		TextEffectFormat TextEffect
		{
			// Text of a text-effect shape; text box storage reads and writes through this object.
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(1702)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>Returns the type of shape.</summary>
		[DispId(108)]
		MsoShapeType Type
		{
			// Lets callers check for msoTextBox before touching text, since other shape types may
			// not support it.
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(108)]
			get;
		}
	}

	/// <summary>Represents a collection of shapes for a specified overlay in Microsoft Excel.</summary>
	[Guid("0002443A-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	[DefaultMember("_Default")]
	[ComImport]
	public interface Shapes : IEnumerable
	{
		/// <summary>
		/// Index may be a 1-based position or a shape name; an unknown name or an out-of-range
		/// position raises a COM error.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(170)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Shape Item([In][MarshalAs(UnmanagedType.Struct)] object Index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Shape _Default([In][MarshalAs(UnmanagedType.Struct)] object Index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}

	/// <summary>A collection of all the Sheet objects in the specified or active workbook.</summary>
	[Guid("000208D7-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[DefaultMember("_Default")]
	[ComImport]
	public interface Sheets : IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Only Text is declared; the GUID ties it to the Office text-effect interface.
	/// </summary>
	[Guid("000C031F-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface TextEffectFormat : _IMsoDispObj
	{
		[DispId(110)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(110)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(110)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}

	/// <summary>
	/// Only the default member is declared, which is enough to bind to a running Excel application
	/// object.
	/// </summary>
	[Guid("000208D5-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[DefaultMember("_Default")]
	[ComImport]
	public interface _Application

	{
		[DispId(0)]
		string _Default
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
