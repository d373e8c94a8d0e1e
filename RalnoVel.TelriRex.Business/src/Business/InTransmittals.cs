/*
 * An editable CSLA child list of incoming transmittals belonging to an InIssue. AddNewCore creates
 * a transmittal tied to the parent's project and issue ids and numbers it from the current count.
 * Existing rows are rebuilt in Child_Fetch with list-changed events turned off.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class InTransmittals : CoreBusinessListBase<InTransmittals, InTransmittal>
    {
        internal InIssue InIssue { get { return Parent as InIssue; } }

        /// <summary>
        /// Requires the list to be parented by an InIssue. The number is set from the count before
        /// adding, so with 3 items the new one gets "4".
        /// </summary>
        protected override object AddNewCore()
        {
            InIssue issue = InIssue;

            InTransmittal childObject = InTransmittal.NewInTransmittal(issue.ProjectId, issue.Id);

            childObject.Number = (this.Count + 1).ToString();

            this.Add(childObject);

            return childObject;
        }

        /// <summary>
        /// Linear search; returns null when no item has the id.
        /// </summary>
        public InTransmittal GetInTransmittal(Guid id)
        {
            foreach (InTransmittal item in this)
                if (item.Id == id)
                    return item;

            return null;
        }

        #region Factory Methods

        internal static InTransmittals NewInTransmittals()
        {
            return new InTransmittals();
        }

        internal static InTransmittals GetInTransmittals(DalEf.InTransmittal[] data)
        {
            return DataPortal.FetchChild<InTransmittals>((object)data);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Null data leaves the list empty.
        /// </summary>
        private void Child_Fetch(DalEf.InTransmittal[] data)
        {
            if (data == null)
                return;

            RaiseListChangedEvents = false;

            foreach (DalEf.InTransmittal item in data)
                this.Add(InTransmittal.GetInTransmittal(item));

            RaiseListChangedEvents = true;
        } 
        #endregion
    }
}
