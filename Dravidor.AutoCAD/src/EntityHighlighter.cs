/*
 * Keeps one AutoCAD entity highlighted for the lifetime of an EntityHighlighter: the constructor
 * turns the highlight on and Dispose turns it off once. The static EntityHighlight does the work
 * in a read-only transaction on the active document. EntityHighlighters also uses it, passing
 * updateNow false to batch changes and then calling RefreshScreen once.
 */
using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

using Dravidor.Geometry;


namespace Dravidor.AutoCAD
{
    public class EntityHighlighter : IDisposable
    {
        #region Private Variables

        public ObjectId ObjectId { get; protected set; }
        private bool m_isDisposed = false;

        #endregion

        public EntityHighlighter(ObjectId objectId)
        {
            ObjectId = objectId;
            EntityHighlight(objectId, true);
        }

        public static void EntityHighlight(ObjectId objectId, bool highlight, bool updateNow = true)
        {
            // Null or erased ids are skipped silently, so disposing after the entity was erased
            // does nothing.
            if (objectId.IsNull || objectId.IsEffectivelyErased) return;

            try
            {
                // 도큐멘트 획득
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

                // 트랜잭션 시작
                using (AutoTransaction transaction = new AutoTransaction(doc.Database))
                {
                    // The object is opened ForRead; if it is not an Entity the cast gives null and
                    // it is left untouched.
                    Entity entity = transaction.Transaction.GetObject(
                        objectId,
                        OpenMode.ForRead
                    ) as Entity;

                    if (entity != null)
                    {
                        if (highlight) entity.Highlight();
                        else entity.Unhighlight();
                    }
                }

                // The refresh runs after the transaction block has ended. Any exception, including
                // one from the refresh, is reported through MessageTools instead of being thrown.
                if (updateNow)
                    RefreshScreen();
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
            }
        }

        public static void RefreshScreen()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // Pending graphics are flushed before the editor redraws, so the changed highlight
            // becomes visible.
            doc.TransactionManager.FlushGraphics();
            doc.Editor.UpdateScreen();
        }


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

            EntityHighlight(ObjectId, false);
        }

        #endregion
    }
}
