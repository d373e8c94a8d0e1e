/*
 * A list of drawing Guid to AutoCAD layout ObjectId pairs. It can be searched by either key with a
 * linear scan, and the scan returns the first match or null.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.Cooperative.AutoCAD
{
    public class PaperSpaceDrawings : List<PaperSpaceDrawing>
    {
        /// <summary>
        /// Does not check for an existing entry with the same drawing or layout, so duplicates can
        /// be added. The new entry is returned so the caller can use it.
        /// </summary>
        public PaperSpaceDrawing Add(Guid drawingId, ObjectId layoutId)
        {
            PaperSpaceDrawing psd = new PaperSpaceDrawing(drawingId, layoutId);
            Add(psd);
            return psd;
        }
        /// <summary>
        /// If several entries share a layout, only the earliest one added is ever returned.
        /// </summary>
        public PaperSpaceDrawing GetPaperSpaceDrawing(ObjectId layoutId)
        {
            foreach (PaperSpaceDrawing psd in this)
            {
                if (psd.LayoutId == layoutId) return psd;
            }
            return null;
        }
        public PaperSpaceDrawing GetPaperSpaceDrawing(Guid drawingId)
        {
            foreach (PaperSpaceDrawing psd in this)
            {
                if (psd.DrawingId == drawingId) return psd;
            }
            return null;
        }
    }
    public class PaperSpaceDrawing
    {
        public Guid DrawingId { get; private set; }
        public ObjectId LayoutId { get; private set; }
        public PaperSpaceDrawing(Guid drawingId, ObjectId layoutId)
        {
            DrawingId = drawingId;
            LayoutId = layoutId;
        }
    }

}
