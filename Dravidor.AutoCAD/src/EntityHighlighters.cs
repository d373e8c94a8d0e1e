/*
 * Keeps a set of highlighted entity ids so they can be unhighlighted together, at the latest on
 * Dispose. Each add or remove goes through EntityHighlighter.EntityHighlight. The batch methods
 * pass updateNow false for each id and refresh the screen once at the end.
 */
using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;


namespace Dravidor.AutoCAD
{
    public class EntityHighlighters : IDisposable
    {
        #region Private Variables

        private ObjectIdCollection m_objectIds = new ObjectIdCollection();        
        private bool m_isDisposed = false;

        #endregion

        #region Constructors

        public EntityHighlighters()
        { }

        public EntityHighlighters(ObjectId objectId)
        {
            Add(objectId);
        }

        #endregion


        #region Methods

        public void Add(ObjectIdCollection objectIds, bool updateNow = true)
        {
            // With three ids this gives three highlights and a single screen refresh instead of
            // three.
            foreach (ObjectId objectId in objectIds)
                Add(objectId, false);

            if (updateNow)
                EntityHighlighter.RefreshScreen();
        }

        public void Add(ObjectId objectId, bool updateNow = true)
        {
            // Invalid or erased ids are neither stored nor highlighted. AddUnique stores a
            // repeated id only once, although it is highlighted again.
            if ((objectId.IsValid) && (!objectId.IsEffectivelyErased))
            {
                m_objectIds.AddUnique(objectId);
                EntityHighlighter.EntityHighlight(objectId, true, updateNow);
            }
        }

        public void Remove(ObjectId objectId, bool updateNow = true)
        {
            if ((objectId.IsValid) && (!objectId.IsEffectivelyErased))
            {
                // Only tracked ids are unhighlighted, so an entity highlighted by other code keeps
                // its highlight. The id is removed from the set in every case.
                if (m_objectIds.Contains(objectId))
                    EntityHighlighter.EntityHighlight(objectId, false, updateNow);
            }
            
            m_objectIds.Remove(objectId);
        }

        public void RemoveAll(bool updateNow = true)
        {
            foreach (ObjectId objectId in m_objectIds)
                EntityHighlighter.EntityHighlight(objectId, false, false);

            if (updateNow)
                EntityHighlighter.RefreshScreen();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed) return;

            m_isDisposed = true;

            // Highlights are cleared and the screen refreshed before the id collection is
            // disposed.
            this.RemoveAll(true);
            m_objectIds.Dispose();
        }

        #endregion
    }
}
