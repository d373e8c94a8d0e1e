/*
 * Loads the material schedules of one drawing into a read-only list and finds entries in it by Id
 * or by layout path. GetList asks the CSLA data portal to fetch, and the portal runs
 * DataPortal_Fetch. That method queries the drawing's schedules sorted by LayoutPath and turns
 * each row into a child through FetchChild.
 */
using Csla;
using Dravidor.Business.Csla;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class MaterialScheduleList : ReadOnlyListBaseHasId<MaterialScheduleList, MaterialScheduleInfo>
    {
        /// <summary>
        /// Scans the list in order and returns the first entry whose Id matches, or null when none
        /// does.
        /// </summary>
        public MaterialScheduleInfo GetMaterialScheduleInfo(Guid id)
        {
            foreach (var item in this)
            {
                if (item.Id == id) return item;
            }
            return null;
        }

        /// <summary>
        /// Uses an exact, case-sensitive string match on LayoutPath and returns the first match, or
        /// null.
        /// </summary>
        public MaterialScheduleInfo GetMaterialScheduleInfo(string layoutPath)
        {
            foreach (var item in this)
            {
                if (item.LayoutPath == layoutPath) return item;
            }
            return null;
        }

        public static MaterialScheduleList GetList(Guid drawingId)
        {
            return Csla.DataPortal.Fetch<MaterialScheduleList>(drawingId);
        }

        private void DataPortal_Fetch(Guid drawingId)
        {
            // Events stay off while the list is filled, so bound listeners are not notified once
            // for each added child; they are switched back on at the end.
            RaiseListChangedEvents = false;
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // The query is deferred and only runs when the foreach below enumerates it, so
                // that loop has to stay inside the using block while the context is open.
                var query = from s in ctx.MaterialSchedules
                            where s.DrawingId == drawingId
                            orderby s.LayoutPath
                            select new MaterialScheduleInfoDto()
                            {
                                Id = s.Id,
                                LayoutPath = s.LayoutPath,
                                Version = s.Version,
                            };
                // A read-only list rejects Add, so the flag is lifted only for the load and set
                // again after it.
                IsReadOnly = false;
                foreach (var dto in query)
                {
                    var child = DataPortal.FetchChild<MaterialScheduleInfo>(dto);
                    this.Add(child);
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }
    }
}
