/*
 * Editable CSLA child list of the site points owned by a Model, with lookups by id, change counts
 * and highest-number search. New points are added with list-change events turned off and then told
 * their parent has been set. Fetching converts entity rows one by one with optional progress
 * reporting. Points marked erased stay in the list until RemoveErased or PurgeErased takes them
 * out.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using Dravidor.Business.Csla;
using System.Linq;
using DalEf = RalnoVel.TelriRex.DalEf;
using AppContext = Csla.ApplicationContext;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class SitePoints : CoreBusinessListBase<SitePoints, SitePoint>, IComponents
    {
        public const string COPY_PREFIX = "- Copy ";

        public Model Model
        {
            get { return this.Parent as Model; }
        }

        /// <summary>
        /// Points that are new and erased are counted nowhere, and totalCount counts only points
        /// that are not erased. For example, new, new-and-erased, old-erased, old-dirty and
        /// old-clean points give new 1, deleted 1, edited 1 and total 3.
        /// </summary>
        public void GetStatistics(out int newCount, out int editedCount, out int deletedCount, out int totalCount)
        {
            newCount = 0;
            editedCount = 0;
            deletedCount = 0;
            totalCount = 0;

            using (var enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;

                    if (!item.IsErased)
                        totalCount++;

                    if (item.IsNew)
                    {
                        if (item.IsErased)
                        {
                            continue;
                        }

                        newCount++;
                        continue;
                    }

                    if (item.IsErased)
                    {
                        deletedCount++;
                        continue;
                    }

                    if (item.IsDirty)
                    {
                        editedCount++;
                        continue;
                    }

                    continue;
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first point with the id, or null.
        /// </summary>
        public SitePoint GetSitePoint(Guid id)
        {
            using (var enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    if (item.Id == id)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The ids go into a dictionary so repeats collapse and lookups are constant-time; matches
        /// come back in list order, each point at most once.
        /// </summary>
        public List<SitePoint> GetSitePoints(IEnumerable<Guid> ids)
        {
            Dictionary<Guid, Guid> idDict = new Dictionary<Guid, Guid>();
            foreach (Guid id in ids)
                idDict[id] = id;

            List<SitePoint> list = new List<SitePoint>();
            using (var enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;

                    if (idDict.ContainsKey(item.Id))
                        list.Add(item);
                }
            }

            return list;
        }

        public bool HasSitePoint(Guid id)
        {
            return GetSitePoint(id) != null;
        }

        public SitePoint AddNewSitePoint()
        {
            return AddNewSitePoint(SitePointCreateOptions.New);
        }

        /// <summary>
        /// With CreateForMismatchCheck the point is created for the model but not added to the
        /// list, so it stays detached. Otherwise events are off during Add and then switched on,
        /// and OnParentSet runs after the point is in the list.
        /// </summary>
        internal SitePoint AddNewSitePoint(SitePointCreateOptions options)
        {
            SitePoint site = SitePoint.NewSitePoint(Model, options);
            if (options != SitePointCreateOptions.CreateForMismatchCheck)
            {
                this.RaiseListChangedEvents = false;
                this.Add(site);
                this.RaiseListChangedEvents = true;

                ((IOnParentSet)site).OnParentSet();
            }
            return site;
        }

        /// <summary>
        /// Copies an existing point into a new one; unlike the other overload it puts back the
        /// earlier RaiseListChangedEvents value after the add.
        /// </summary>
        public SitePoint AddNewSitePoint(SitePoint copyFrom, bool raiseListChangedEvents = false)
        {
            SitePoint site = SitePoint.NewSitePoint(Model, copyFrom);
            bool e = this.RaiseListChangedEvents;
            if (!raiseListChangedEvents)
                this.RaiseListChangedEvents = false;
            this.Add(site);
            this.RaiseListChangedEvents = e;

            ((IOnParentSet)site).OnParentSet();

            return site;
        }

        /// <summary>
        /// Walks backwards so that removing an item does not shift the indexes of items still to be
        /// visited.
        /// </summary>
        internal void RemoveErased()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                SitePoint site = this[i];
                if (site.IsErased)
                    this.RemoveAt(i);
            }
        }

        /// <summary>
        /// Returns 0 for an empty list or when no number is above 0.
        /// </summary>
        public int GetMaxNumber()
        {
            int max = 0;
            using (var enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SitePoint sitePoint = enumerator.Current;
                    int number = sitePoint.Number;
                    if (number > max)
                        max = number;
                }
            }
            return max;
        }

        internal static SitePoints NewSitePoints()
        {
            return DataPortal.CreateChild<SitePoints>();
        }

        internal static SitePoints GetSitePoints(DalEf.SitePoint[] sitePoints)
        {
            // The entity array is wrapped in an object array so FetchChild receives it as one
            // argument instead of treating each entity as a separate parameter.
            object[] args = new object[] { sitePoints };
            return DataPortal.FetchChild<SitePoints>(args);
        }

        #region Constructors

        public SitePoints()
        {
        }

        #endregion

        #region IComponents

        public IComponent GetComponent(Guid id)
        {
            return GetSitePoint(id);
        }

        /// <summary>
        /// Yields the points lazily one at a time as IComponent.
        /// </summary>
        IEnumerator<IComponent> IComponents.GetComponents()
        {
            using (var enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    yield return item;
                }
            }
        }

        #endregion

        #region DataPortal

        private void Child_Fetch(DalEf.SitePoint[] sitePoints)
        {
            // Convert from EF objects to BO objects
            this.RaiseListChangedEvents = false;

            // A progress bar may not be available; a null pb is allowed in the using statement and
            // skipped when metering.
            var pb = Dravidor.Business.ProgressBarHelper.NewProgressBarMaybe();
            if (pb != null)
            {
                var title = string.Format(StringsCtb.LoadingSitePoints);
                pb.Start(title, 0, sitePoints.Length);
            }

            using (pb)
            {
                foreach (DalEf.SitePoint sitePoint in sitePoints)
                {
                    SitePoint newSite = SitePoint.GetSitePoint(sitePoint);
                    this.Add(newSite);
                    if (pb != null)
                        pb.MeterProgress();
                }
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Same backward removal of erased points as RemoveErased, exposed publicly.
        /// </summary>
        public void PurgeErased()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                SitePoint site = this[i];
                if (site.IsErased)
                    this.RemoveAt(i);
            }
        }

        #endregion
    }
}
