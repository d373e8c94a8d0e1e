using Csla;
using System;
using System.Threading.Tasks;
using System.Linq;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class BorderList : CoreReadOnlyListBase<BorderList, BorderInfo>
    {
        #region Factory Methods

        [NotUndoable()]
        private static BorderList s_instance;

        /// <summary>
        /// Loaded on first use and kept until InvalidateCache; the check and assignment take no
        /// lock.
        /// </summary>
        public static BorderList Default
        {
            get
            {
                if (s_instance == null) s_instance = GetBorderList();
                return s_instance;
            }
        }

        public static void InvalidateCache()
        {
            s_instance = null;
        }

        /// <summary>
        /// Get on border name
        /// </summary>
        /// <param name="name">name to check for, the first border whose name matches it without regard to case is returned</param>
        /// <returns></returns>
        /// <remarks>Will not find new objects, i.e. objects marked IsNew (since these cannot be found in the database)</remarks>
        public BorderInfo GetBorderInfo(string name)
        {
            return GetBorderInfo(name, false);
        }

        /// <summary>
        /// Get on border name
        /// </summary>
        /// <param name="name">name to check for</param>
        /// <param name="ignoreCase">true to ignore case when searching for name</param>
        /// <returns></returns>
        /// <remarks>Will not find new objects, i.e. objects marked IsNew (since these cannot be found in the database)</remarks>
        public BorderInfo GetBorderInfo(string name, bool ignoreCase)
        {
            foreach (BorderInfo info in this)
            {
                // The case-insensitive test sits after the OR, so a case-insensitive match is
                // returned even when ignoreCase is false; both overloads behave the same.
                if ((!ignoreCase && info.Name == name) || info.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return info;
            }
            return null;
        }

        public static BorderList GetBorderList()
        {
            return DataPortal.Fetch<BorderList>();
        }

        public async static Task<BorderList> GetBorderListAsync()
        {
            return await DataPortal.FetchAsync<BorderList>();
        }

        private void DataPortal_Fetch()
        {
            RaiseListChangedEvents = false;

            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Rows come back sorted by name, so the first match in GetBorderInfo is the first
                // by name order.
                var borderInfoList = from r in ctx.Borders.OrderBy(p => p.Name)
                                     select new BorderInfoDto
                                     {
                                         Id = r.Id,
                                         Name = r.Name,
                                         LastFilePath = r.LastFilePath,
                                         BorderPaperSize = r.BorderPaperSize,
                                     };

                // The list is read-only outside loading; it is opened only while rows are added.
                IsReadOnly = false;
                foreach (var b in borderInfoList)
                {
                    var bInfo = DataPortal.FetchChild<BorderInfo>(b);
                    Add(bInfo);
                }
                IsReadOnly = true;
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
