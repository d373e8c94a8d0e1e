using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// How a drawing scale factor is shown: 100 as "1:100", 0.5 as "2:1"; no factor (0 or less)
    /// shows nothing.
    /// </summary>
    public static class DefaultScale
    {
        public static string GetDisplay(double scaleFactor)
        {
            if (scaleFactor <= 0)
                return string.Empty;
            if (scaleFactor >= 1)
                return "1:" + scaleFactor.ToString("0.###", CultureInfo.CurrentCulture);
            return (1 / scaleFactor).ToString("0.###", CultureInfo.CurrentCulture) + ":1";
        }

        public static string GetDisplay(decimal scaleFactor)
        {
            return GetDisplay((double)scaleFactor);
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
            IsReadOnly = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                foreach (var row in ctx.DefaultScales.OrderBy(s => s.Factor).ToArray())
                    Add(DataPortal.FetchChild<DefaultScaleInfo>(row.Id, row.Factor));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
