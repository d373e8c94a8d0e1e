/*
 * Keeps the list of default drawing scales, one row each, and turns a scale factor into the text
 * shown for it. DefaultScales loads the rows as editable DefaultScale children, sorted by factor,
 * and saves all their changes in one transaction. DefaultScaleList and DefaultScaleInfo load the
 * same rows read-only. All of them get their display text from DefaultScale.GetDisplay. The factor
 * is a decimal in the data layer and a double here, so it is converted on every load and save.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A row of the DefaultScale table, edited in DefaultScales; and how a drawing scale factor is
    /// shown: 100 as "1:100", 0.5 as "2:1"; no factor (0 or less) shows nothing.
    /// </summary>
    [Serializable]
    public class DefaultScale : IdLastChangedBusinessBase<DefaultScale>
    {
        /// <summary>
        /// Backs Factor. Display is computed from this field each time it is read, so the two never
        /// disagree.
        /// </summary>
        private double m_factor;

        public static readonly PropertyInfo<double> FactorProperty = RP<double>(p => p.Factor, StringsCtb.ScaleFactor);
        public double Factor
        {
            get { return GetProperty(FactorProperty, m_factor); }
            set
            {
                SetProperty(FactorProperty, ref m_factor, value);
                // Display has no field of its own. Without this extra notification, bound views
                // would keep showing the old text after the factor changes.
                OnPropertyChanged(DisplayProperty);
            }
        }

        /// <summary>
        /// Registered only so that Display has a property name and a friendly name for the change
        /// notice raised in Factor. Its value is never stored.
        /// </summary>
        public static readonly PropertyInfo<string> DisplayProperty = RP<string>(p => p.Display, StringsCtb.Scale);
        public string Display => GetDisplay(m_factor);

        public override string ToString() => Display;

        protected override string FriendlyNameSingular => StringsCtb.Scale;
        protected override string FriendlyNamePlural => StringsCtb.Scales;

        private void Child_Fetch(DalEf.DefaultScale data)
        {
            m_id = data.Id;
            // The decimal column becomes a double here and is turned back into a decimal in
            // NewData on every insert and update.
            m_factor = (double)data.Factor;
            m_lastChanged = data.LastChanged;
        }

        private void Child_Insert(EfDbContext context)
        {
            var data = NewData();
            context.DefaultScales.Add(data);
            context.SaveChanges();
            // The object keeps whatever LastChanged the saved entity holds after SaveChanges, and
            // sends it back on its next update.
            m_lastChanged = data.LastChanged;
        }

        private void Child_Update(EfDbContext context)
        {
            var data = NewData();
            // The entity is built only from this object's Id, factor and last known LastChanged,
            // not from a row read first. It is then attached as modified.
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void Child_DeleteSelf(EfDbContext context)
        {
            // Deletes by key alone. LastChanged takes no part in a delete.
            context.DeleteByPK<DalEf.DefaultScale>(m_id);
        }

        private DalEf.DefaultScale NewData()
        {
            // Example: a factor of 12.5 is stored as the decimal 12.5.
            return new DalEf.DefaultScale { Id = m_id, Factor = (decimal)m_factor };
        }

        public static string GetDisplay(double scaleFactor)
        {
            // Zero and negative factors both mean no scale and give an empty string.
            if (scaleFactor <= 0)
                return string.Empty;
            // A factor of 100 gives "1:100" and 1 gives "1:1". The format keeps at most three
            // decimals, so 12.5 gives "1:12.5" and 12.5004 gives "1:12.5".
            if (scaleFactor >= 1)
                return "1:" + scaleFactor.ToString("0.###", CultureInfo.CurrentCulture);
            // Factors below 1 are shown inverted. For 0.5, 1/0.5 = 2, giving "2:1". For 0.3,
            // 3.333… gives "3.333:1". The decimal separator follows the current culture.
            return (1 / scaleFactor).ToString("0.###", CultureInfo.CurrentCulture) + ":1";
        }

        public static string GetDisplay(decimal scaleFactor)
        {
            return GetDisplay((double)scaleFactor);
        }
    }

    /// <summary>
    /// The default scales offered for a drawing, edited together, smallest factor first.
    /// </summary>
    [Serializable]
    public class DefaultScales : CoreBusinessListBase<DefaultScales, DefaultScale>
    {
        public static async Task<DefaultScales> GetDefaultScalesAsync()
        {
            return await DataPortal.FetchAsync<DefaultScales>();
        }

        public override string ToString() => StringsCtb.Scales;

        private void DataPortal_Fetch()
        {
            // Change events are held back while the list is filled one row at a time and turned on
            // again after the last row.
            RaiseListChangedEvents = false;
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Ordered here, by number: a database may keep the factor as text.
                foreach (var row in manager.DbContext.DefaultScales.ToArray().OrderBy(s => s.Factor))
                    Add(DataPortal.FetchChild<DefaultScale>(row));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Every child insert, update and delete runs inside one transaction scope, so if any one
        /// of them fails, none of them are kept.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // The list's Child_Update passes the same context to each deleted child's
            // Child_DeleteSelf and to each changed child's Child_Insert or Child_Update.
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                Child_Update(manager.DbContext);
        }
    }

    /// <summary>
    /// One row of the DefaultScale table: its factor and how it is shown.
    /// </summary>
    [Serializable]
    public class DefaultScaleInfo : ReadOnlyBase<DefaultScaleInfo>
    {
        public Guid Id { get; private set; }
        public double Factor { get; private set; }
        public string Display => DefaultScale.GetDisplay(Factor);

        public override string ToString() => Display;

        private void Child_Fetch(Guid id, decimal factor)
        {
            Id = id;
            Factor = (double)factor;
        }
    }

    /// <summary>
    /// The default scales offered for a drawing, smallest factor first.
    /// </summary>
    [Serializable]
    public class DefaultScaleList : ReadOnlyListBase<DefaultScaleList, DefaultScaleInfo>
    {
        public static DefaultScaleList GetDefaultScaleList()
        {
            return DataPortal.Fetch<DefaultScaleList>();
        }

        public static async Task<DefaultScaleList> GetDefaultScaleListAsync()
        {
            return await DataPortal.FetchAsync<DefaultScaleList>();
        }

        private void DataPortal_Fetch()
        {
            RaiseListChangedEvents = false;
            // The read-only list has to be opened briefly so that Add works. It is closed again
            // once the last row is in.
            IsReadOnly = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Ordered here, by number: a database may keep the factor as text.
                foreach (var row in ctx.DefaultScales.ToArray().OrderBy(s => s.Factor))
                    Add(DataPortal.FetchChild<DefaultScaleInfo>(row.Id, row.Factor));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
