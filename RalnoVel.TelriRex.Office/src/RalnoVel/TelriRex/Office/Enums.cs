namespace RalnoVel.TelriRex.Office
{
	/// <summary>
	/// Picks where a value is kept in a workbook: a defined name or a text box shape.
	/// </summary>
	public enum ExcelStorageType
	{
		Name,
		TextBox,
	}

	/// <summary>
	/// Picks where a document field value is kept in an Office file.
	/// </summary>
	public enum OfficePropertyLocation
	{
		/// <summary>Document properties (e.g. title, author, keywords)</summary>
		BuiltIn,
		/// <summary>Custom property (user defined name/value pair)</summary>
		Custom,
		/// <summary>Field value does not reside in a standard Office File property</summary>
		Variables,
	}
}
