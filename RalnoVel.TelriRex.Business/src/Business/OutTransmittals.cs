/*
 * Keeps an issue's transmittals in order and derives each one's number and position label from
 * that order.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class OutTransmittals : CoreBusinessListBase<OutTransmittals, OutTransmittal>
	{
		internal OutIssue OutIssue
		{
			get { return (OutIssue)Parent; }
		}

		protected override object AddNewCore()
		{
			// New transmittals are numbered one past the current count; adding to a list of three
			// gives number 4.
			OutTransmittal outTransmittal = OutTransmittal.NewOutTransmittal(Count + 1);
			Add(outTransmittal);
			return outTransmittal;
		}

		public OutTransmittal GetTransmittal(Guid id)
		{
			foreach (OutTransmittal outTransmittal in this)
				if (outTransmittal.Id == id)
					return outTransmittal;

			return null;
		}

		public string GetNofM(OutTransmittal transmittal)
		{
			// Position is 1-based from list order: the third of five formats StringsBiz.NofM with
			// 3 and 5, and a transmittal not in the list gives an empty string.
			int number = IndexOf(transmittal);
			if (number == -1)
				return string.Empty;

			return GetNofM(number + 1, Count);
		}

		public static string GetNofM(int number, int totalNumber)
		{
			return string.Format(StringsBiz.NofM, number, totalNumber);
		}

		internal static OutTransmittals NewOutTransmittals()
		{
			return DataPortal.CreateChild<OutTransmittals>();
		}

		internal static OutTransmittals GetOutTransmittals(IProjectConfig project, DalEf.OutTransmittal[] data)
		{
			// The two values form the params array, so Child_Fetch receives them as separate
			// arguments.
			return DataPortal.FetchChild<OutTransmittals>(new object[] { project, data });
		}

		private void Child_Fetch(IProjectConfig project, DalEf.OutTransmittal[] data)
		{
			if (data == null)
				return;

			// Events are off during the load, and null data leaves the list empty.
			RaiseListChangedEvents = false;
			foreach (DalEf.OutTransmittal dalData in data)
				Add(OutTransmittal.GetOutTransmittal(project, dalData));
			RaiseListChangedEvents = true;
		}
	}
}
