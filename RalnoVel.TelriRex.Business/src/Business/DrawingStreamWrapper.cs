/*
 * Wraps a drawing so it can be written to a stream and read back through IStreamable. Writing puts
 * the drawing's id first and then the drawing as a child. Reading depends on that order: LoadField
 * stores the id, GetChild then fetches the drawing with that id or, if the fetch throws, creates a
 * new drawing for the job and clears its revisions, and EndReadValues checks the rules of
 * whichever drawing it ended up with.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public class DrawingStreamWrapper : IStreamable
    {
        Guid m_id;
        Drawing m_drawing;
        Job m_job;

        /// <summary>
        /// The wrapped drawing's id wins over m_id, which holds only the id seen at construction or
        /// read from the stream.
        /// </summary>
        public Guid Id
        {
            get
            {
                if (m_drawing != null)
                    return m_drawing.Id;
                return m_id;
            }
        }

        public Drawing Drawing
        {
            get { return m_drawing; }
            set { m_drawing = value; }
        }

        public static DrawingStreamWrapper NewDrawingStreamWrapper(Drawing Drawing)
        {
            return new DrawingStreamWrapper(Drawing);
        }

        public static DrawingStreamWrapper NewDrawingStreamWrapper(Job job)
        {
            return new DrawingStreamWrapper(job);
        }

        private DrawingStreamWrapper(Drawing drawing)
        {
            m_id = drawing.Id;
            m_drawing = drawing;
        }

        /// <summary>
        /// The job is kept only for GetChild's fallback, used when no stored drawing matches the id
        /// read from the stream.
        /// </summary>
        private DrawingStreamWrapper(Job job)
        {
            m_job = job;
        }

        #region IStreamable

        public void WriteFields(IStreamWriter writer)
        {
            writer.WriteField((int)FieldId.Id, m_drawing.Id);
            writer.WriteChild((int)FieldId.Drawing, m_drawing);
        }

        public object BeginReadValues() { return null; }

        public void LoadField(object readController, int fieldId, object value)
        {
            FieldId field = (FieldId)fieldId;
            switch (field)
            {
                case FieldId.Id:
                    m_id = (Guid)value;
                    break;
            }
        }

        public void EndReadValues(object readController)
        {
            m_drawing.CheckRules();
        }

        public IStreamable GetChild(object readController, int childId)
        {
            if (childId == (int)FieldId.Drawing)
            {
                try
                {
                    m_drawing = Drawing.GetDrawing(m_id);
                }
                catch
                {
                    m_drawing = Drawing.NewDrawing(m_job, false);
                    m_drawing.Revisions.Clear();
                }
                return m_drawing;
            }
            return null;
        }

        void IStreamable.MarkDirty()
        {
            //Drawings are not editable. Hence no need to mark them as dirty.
        }

        /// <summary>
        /// Id is 1 and Drawing 2; these are the numbers passed to the writer and matched again in
        /// LoadField and GetChild.
        /// </summary>
        private enum FieldId
        {
            Id = 1,
            Drawing
        }

        #endregion
    }
}
