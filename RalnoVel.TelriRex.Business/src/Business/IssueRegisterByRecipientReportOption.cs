/*
 * A CSLA editable object holding report filter options: a date range whose bounds are each
 * switched on by a flag, and a set of project ids. Each bound is stored as a DateTime plus a bool.
 * The OrNull getters combine the two on every read rather than storing a value. New instances come
 * from DataPortal.Create, which sets both dates to today.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Linq.Expressions;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class IssueRegisterByRecipientReportOption : BusinessBaseMgd<IssueRegisterByRecipientReportOption>
    {
        #region Properties

        /// <summary>
        /// Registered with the DateFrom display name, so the flag and the date share a label.
        /// </summary>
        public static readonly PropertyInfo<bool> HasDateFromProperty = RegisterProperty<bool>(p =>
            p.HasDateFrom, StringsBiz.DateFrom);
        public bool HasDateFrom
        {
            get { return GetProperty<bool>(HasDateFromProperty); }
            set { SetProperty<bool>(HasDateFromProperty, value); }
        }


        public static readonly PropertyInfo<DateTime> DateFromProperty = RegisterProperty<DateTime>(p =>
            p.DateFrom, StringsBiz.DateFrom);
        [RangeDate]
        public DateTime DateFrom
        {
            get { return GetProperty<DateTime>(DateFromProperty); }
            set { SetProperty<DateTime>(DateFromProperty, value); }
        }

        /// <summary>
        /// Derived on each read from DateFrom and HasDateFrom through ToNullableDateTime rather
        /// than read from its registered property.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateFromOrNullProperty = RegisterProperty<DateTime?>(p =>
            p.DateFromOrNull, StringsBiz.DateFrom);
        public DateTime? DateFromOrNull
        {
            get { return DateFrom.ToNullableDateTime(HasDateFrom); }
        }

        public static readonly PropertyInfo<bool> HasDateToProperty = RegisterProperty<bool>(p =>
            p.HasDateTo, StringsBiz.DateTo);
        public bool HasDateTo
        {
            get { return GetProperty<bool>(HasDateToProperty); }
            set { SetProperty<bool>(HasDateToProperty, value); }
        }

        public static readonly PropertyInfo<DateTime> DateToProperty = RegisterProperty<DateTime>(p =>
            p.DateTo, StringsBiz.DateTo);
        [RangeDate]
        public DateTime DateTo
        {
            get { return GetProperty<DateTime>(DateToProperty); }
            set { SetProperty<DateTime>(DateToProperty, value); }
        }

        /// <summary>
        /// Derived on each read from DateTo and HasDateTo through ToNullableDateTime, in the same
        /// way as DateFromOrNull.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateToOrNullProperty = RegisterProperty<DateTime?>(p =>
            p.DateToOrNull, StringsBiz.DateTo);
        public DateTime? DateToOrNull
        {
            get { return DateTo.ToNullableDateTime(HasDateTo); }
        }

        
        /// <summary>
        /// Registered without a display name; as a reference type it stays null until a value is
        /// set.
        /// </summary>
        public static readonly PropertyInfo<Guid[]> ProjectIdsProperty = RegisterProperty<Guid[]>(p => p.ProjectIds);
        public Guid[] ProjectIds
        {
            get { return GetProperty<Guid[]>(ProjectIdsProperty); }
            set { SetProperty<Guid[]>(ProjectIdsProperty, value); }
        }
        #endregion

        #region Factory Methods
        public static IssueRegisterByRecipientReportOption NewIssueRegisterByRecipientReportOption()
        {
            return DataPortal.Create<IssueRegisterByRecipientReportOption>();
        }

        /// <summary>
        /// The data portal needs a parameterless constructor to instantiate the object.
        /// </summary>
        public IssueRegisterByRecipientReportOption()
        {

        }

        /// <summary>
        /// Dates are set inside BypassPropertyChecks so no rules or authorization run per
        /// assignment. The base call then runs after the defaults are in place.
        /// </summary>
        protected override void DataPortal_Create()
        {
            using (BypassPropertyChecks)
            {
                DateTime today = DateTime.Today;
                DateFrom = today;
                DateTo = today;
            }
            base.DataPortal_Create();
        }
        #endregion

        #region Friendly Names

        /// <summary>
        /// The singular and plural names are the same string.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.IssueRegisterByRecipientReportOptions; }
        }
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.IssueRegisterByRecipientReportOptions; }
        }
        #endregion
    }
}
