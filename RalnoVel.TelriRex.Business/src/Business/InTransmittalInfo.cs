/*
 * Provides a read-only list row for a received transmittal, filled either from an
 * InTransmittalInfoDto during a child fetch or from a saved InTransmittal through ObjectSaved, so
 * a list can reflect a save without refetching. The stored UTC received date is converted to local
 * time when it is fetched.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
	#region Business object
	[Serializable]
	public class InTransmittalInfo : ReadOnlyBaseHasId<InTransmittalInfo>, IHasProjectId
	{
		#region Business Methods

		public Guid ProjectId { get; private set; }

		public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
		/// <summary>
		/// Exposed as SortValueItem though the registered property is typed string; ToString
		/// returns its Value.
		/// </summary>
		public SortValueItem Number { get; private set; }

		public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
		public DateTime DateReceived { get; private set; }

		public string AdviceFileName { get; private set; }
		public PathDataProject PathData { get; private set; }
		public string AdviceFilePath { get { return PathData.GetFilePath(AdviceFileName); } }

		/// <summary>
		/// The editable object's DateReceived is already local, so it is copied unchanged, and its
		/// PathData instance is shared rather than reloaded.
		/// </summary>
		public void ObjectSaved(InTransmittal InTransmittal)
		{
			Id = InTransmittal.Id;
			ProjectId = InTransmittal.ProjectId;
			Number = new SortValueItem(InTransmittal.Number);
			DateReceived = InTransmittal.DateReceived;
			AdviceFileName = InTransmittal.AdviceFileName;
			PathData = InTransmittal.PathData;
		}

		public override string ToString()
		{ return Number.Value; }

		#endregion //Business Methods

		#region Factory Methods

		private void Child_Fetch(InTransmittalInfoDto dto)
		{
			Id = dto.Id;
			ProjectId = dto.ProjectId;
			// Relies on the conversion from string to SortValueItem.
			Number = dto.Number;
			// The DTO carries the UTC value stored in the database.
			DateReceived = dto.DateReceivedUtc.ToLocalTime();
			AdviceFileName = dto.AdviceFileName;
			PathData = dto.PathData;
		}

		#endregion //Factory Methods

		#region Common

		protected override string FriendlyNameSingular { get { return StringsCtb.InTransmittal; } }
		protected override string FriendlyNamePlural { get { return StringsCtb.InTransmittals; } }

		#endregion // Common
	}

	/// <summary>
	/// Carries the query results consumed by Child_Fetch, with the received date in UTC.
	/// </summary>
	public class InTransmittalInfoDto
	{
		public Guid Id { get; set; }
		public Guid ProjectId { get; set; }
		public string Number { get; set; }
		public DateTime DateReceivedUtc { get; set; }
		public string AdviceFileName { get; set; }
		public PathDataProject PathData { get; set; }
	}
	#endregion //Business object
}
