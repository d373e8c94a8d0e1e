namespace RalnoVel.TelriRex.Business
{
	using System;
	using System.Collections.Generic;
	using Dravidor.Geometry;

	/// <summary>
	/// An interface describing type that makes up the class IComponent
	/// </summary>
	public interface IComponent : IHasCoordinates3D
	{
		#region public properties

		/// <summary>
		/// 
		/// </summary>
		Guid Id {
			get;
		}

		/// <summary>
		/// 
		/// </summary>
		ComponentType ComponentType {
			get;
		}

		/// <summary>
		/// 
		/// </summary>
		bool IsErased {
			get;
			set;
		}


		#endregion // public properties

		#region public properties

		/// <summary>
		/// Returns the Model
		/// </summary>
		Model Model
		{
			get;
		}
		#endregion // public properties
	}

	/// <summary>
	/// PurgeErased acts on the components whose IsErased flag is set.
	/// </summary>
	public interface IComponents
	{
		IComponent GetComponent(Guid id);
		IEnumerator<IComponent> GetComponents();
		void PurgeErased();
	}

	/// <summary>
	/// Called so a listener can react to a change in a component.
	/// </summary>
	public interface IComponentEntityChanged
	{
		void ComponentEntityChanged(ComponentChangeInfo changeInfo);
	}
}
