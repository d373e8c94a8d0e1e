namespace Microsoft.Office.Interop.Outlook
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The OlSaveAsType enumeration specifies the save type for a file.
  /// 
  /// </summary>
  [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlSaveAsType")]
  public enum OlSaveAsType
  {
    /// <summary>
    /// Values start at zero and follow Outlook's numbering, so their order must not change.
    /// </summary>
    olTXT,
    olRTF,
    olTemplate,
    olMSG,
    olDoc,
    olHTML,
    olVCard,
    olVCal,
    olICal,
    olMSGUnicode,
    olMHTML,
  }

  /// <summary>
  /// The OlAttachmentType enumeration specifies the type of an attachment.
  /// 
  /// </summary>
  [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlAttachmentType")]
  public enum OlAttachmentType
  {
    /// <summary>
    /// Sparse values follow Outlook; values 2 and 3 are not declared here.
    /// </summary>
    olByValue = 1,
    olByReference = 4,
    olEmbeddeditem = 5,
    olOLE = 6,
  }

  /// <summary>
  /// The Attachment object represents an attachment to an item. The
  /// attachment can be a file, such as a contact; an Outlook item, such as a
  /// mail message; or an OLE document from a compound document, such as an
  /// Access table.
  /// 
  /// </summary>
  [Guid("00063007-0000-0000-C000-000000000046")]
  [TypeIdentifier]
  [ComImport]
  public interface Attachment
  {
    [DispId(12289)]
    string DisplayName
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(12289)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(12289)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Read-only; tells whether the attachment holds a file by value, a link, an embedded item or
    /// an OLE object.
    /// </summary>
    [DispId(14085)]
    OlAttachmentType Type
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(14085)]
      get;
    }
  }

  /// <summary>
  /// The Recipient object represents a message addressee. A recipient can be
  /// an individual from the Outlook Contacts folder or from any other
  /// address list. The Address Book provides the Outlook interface to the
  /// address book provider rather than the one included in Outlook. To use a
  /// different set of address books, programmatically navigate a set of
  /// address lists and iterate through them. - from [MS-OXOCNTC] 
  /// 
  /// When you use an Outlook Recipient object to address a mail message for
  /// delivery, do not read the Address property.  Instead, use the Resolve
  /// method to confirm that an address (provided by the AddressEntry object
  /// that represents the recipient) has been resolved by checking the
  /// AddressEntry.GetExchangeUser method. 
  /// </summary>
  [Guid("00063045-0000-0000-C000-000000000046")]
  [TypeIdentifier]
  [ComImport]
  public interface Recipient
  {
    /// <summary>
    /// Read-only; the Outlook note above advises resolving the recipient instead of relying on this
    /// value when addressing mail.
    /// </summary>
    [DispId(12291)]
    string Address
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(12291)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    [DispId(12289)]
    string Name
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(12289)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    /// <summary>
    /// Kept as a plain int, so callers compare raw recipient type numbers.
    /// </summary>
    [DispId(3093)]
    int Type
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3093)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3093)]
      [param: In]
      set;
    }
  }
}
