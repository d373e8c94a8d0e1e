namespace Microsoft.Office.Core
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.CustomMarshalers;

	/// <summary>
	/// Collection of a document's built-in or custom properties; the GUID and dispatch members must
	/// match the Office type library for COM binding to work.
	/// </summary>
	[Guid("2DF8D04D-5BFA-101B-BDE5-00AA0044DE52")]
	[TypeIdentifier]
	[DefaultMember("Item")]
	[ComImport]
	public interface DocumentProperties : IEnumerable

	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[LCIDConversion(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		DocumentProperty Add([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] bool LinkToContent, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Type, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Value, [In][Optional][MarshalAs(UnmanagedType.Struct)] object LinkSource);

		/// <summary>
		/// Marshals the COM enumerator to an IEnumerator so the collection can be used in a foreach
		/// loop.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new IEnumerator GetEnumerator();
	}
	/// <summary>
	/// N.B. An enumeration describing the type of data in a document
	/// property.
	/// 
	/// </summary>
	[TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoDocProperties")]
	public enum MsoDocProperties
	{
		/// <summary>
		/// These numbers are the Office type codes and are passed to COM as they stand, so they
		/// must not be renumbered.
		/// </summary>
		msoPropertyTypeNumber = 1,
		msoPropertyTypeBoolean = 2,
		msoPropertyTypeDate = 3,
		msoPropertyTypeString = 4,
		msoPropertyTypeFloat = 5,
	}

	/// <summary>
	/// A single document property; Value is the default member, so late-bound access without a
	/// member name reads or writes the value.
	/// </summary>
	[Guid("2DF8D04E-5BFA-101B-BDE5-00AA0044DE52")]
	[DefaultMember("Value")]
	[ComImport]
	[TypeIdentifier]
	public interface DocumentProperty
	{
		[DispId(3)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[LCIDConversion(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[LCIDConversion(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Value travels as a VARIANT, so its runtime type follows the Type property.
		/// </summary>
		[DispId(0)]
		object Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[LCIDConversion(0)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[LCIDConversion(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(5)]
		MsoDocProperties Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[LCIDConversion(0)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[LCIDConversion(0)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();
	}
	/// <summary>
	/// The MsoShapeType enumeration identifies the type of shape.
	/// 
	/// </summary>
	[TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoShapeType")]
	public enum MsoShapeType
	{
		/// <summary>
		/// Numeric values are fixed by Office, and the gaps and negative value must be kept.
		/// </summary>
		msoShapeTypeMixed = -2,
		msoAutoShape = 1,
		msoCallout = 2,
		msoChart = 3,
		msoComment = 4,
		msoFreeform = 5,
		msoGroup = 6,
		msoEmbeddedOLEObject = 7,
		msoFormControl = 8,
		msoLine = 9,
		msoLinkedOLEObject = 10, // 0x0000000A
		msoLinkedPicture = 11, // 0x0000000B
		msoOLEControlObject = 12, // 0x0000000C
		msoPicture = 13, // 0x0000000D
		msoPlaceholder = 14, // 0x0000000E
		msoTextEffect = 15, // 0x0000000F
		msoMedia = 16, // 0x00000010
		msoTextBox = 17, // 0x00000011
		msoScriptAnchor = 18, // 0x00000012
		msoTable = 19, // 0x00000013
		msoCanvas = 20, // 0x00000014
		msoDiagram = 21, // 0x00000015
		msoInk = 22, // 0x00000016
		msoInkComment = 23, // 0x00000017
		msoSmartArt = 24, // 0x00000018
		msoSlicer = 25, // 0x00000019
		msoWebVideo = 26, // 0x0000001A
	}
	/// <summary>
	/// The MSOTRISTATE constants specify an option that is ON, OFF,
	/// or undefined or mixed. Set msoCTrue  to  representmsoTrue, but only in collections of Office
	/// container objects, because these objects recognize only the 0 or -1
	/// values.
	/// 
	/// </summary>
	[TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTriState")]
	public enum MsoTriState
	{
		/// <summary>
		/// msoTrue is -1 and not 1 because COM booleans use -1 for true; msoCTrue exists for
		/// containers that accept only 0 or -1.
		/// </summary>
		msoTrue = -1,
		msoFalse = 0,
		msoCTrue = 1,
		msoTriStateToggle = -3,
		msoTriStateMixed = -2,
	}
}
