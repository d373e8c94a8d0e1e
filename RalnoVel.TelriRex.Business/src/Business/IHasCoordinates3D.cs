namespace RalnoVel.TelriRex.Business
{
	using Dravidor.Geometry;

	/// <summary>
	/// Interface for objects with Coordinates XYZ information.
	/// </summary>
	public interface IHasCoordinates3D
	{
		/// <summary>
		/// Gets the underlying coordinates XYZ class field 
		/// </summary>
		Coordinates3D Coordinates { get; set;  }
	}
}
