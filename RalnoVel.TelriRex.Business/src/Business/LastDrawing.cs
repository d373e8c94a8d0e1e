/*
 * Keeps, in a settings-backed data set, the most recently used drawing per job and drawing type,
 * with the time it was set. Each static Try method builds a new LastDrawing, calls the matching
 * instance method on its m_dataSet, calls Save when that method changes data, and passes any
 * exception to Dump instead of throwing. Instance methods only change the in-memory table, so a
 * caller using them directly must call Save itself for changes to persist.
 */
using Dravidor.Business;
using System;

namespace RalnoVel.TelriRex.Business
{
    public class LastDrawing : SettingsBase<DsLastDrawing>
    {
        public LastDrawing()
            : base("TeldaLin Software", "TelriRex", "LastDrawing", ".config")
        {
            
        }
        
        /// <summary>
        /// Exceptions end at Dump, so callers never see a failed add or save.
        /// </summary>
        public static void TryAddLastDrawing(Guid jobId, Guid drawingTypeId, Guid drawingId)
        {
            try
            {
                var instance = new LastDrawing();
                instance.AddLastDrawing(jobId, drawingTypeId, drawingId);
                instance.Save();
            }
            catch(Exception ex)
            {
                ex.Dump();
            }
        }

        public DsLastDrawing.LastDrawingRow AddLastDrawing(Guid jobId, Guid drawingTypeId, Guid drawingId)
        {
            var lastDrawingTable = m_dataSet.LastDrawing;
            var rows = lastDrawingTable.Rows;
            
            // The lookup is by job and drawing type together, so a repeat call for the same pair
            // overwrites that pair's row instead of adding another.
            var lastDrawingRow = lastDrawingTable.FindByJobIdDrawingTypeId(jobId, drawingTypeId);
            var time = DateTime.Now;
            if(lastDrawingRow == null)
            {
                lastDrawingRow = lastDrawingTable.NewLastDrawingRow();
            
                lastDrawingRow.JobId = jobId;
                lastDrawingRow.DrawingTypeId = drawingTypeId;
                lastDrawingRow.DrawingId = drawingId;
                lastDrawingRow.DateTime = time;

                lastDrawingTable.AddLastDrawingRow(lastDrawingRow);
            }

            // Runs for both new and found rows, so an existing pair gets the new drawing and the
            // current time.
            lastDrawingRow.DrawingId = drawingId;
            lastDrawingRow.DateTime = time;
            
            return lastDrawingRow;
        }
        
        /// <summary>
        /// Returns null both when nothing is stored and when reading fails, so callers cannot tell
        /// the two apart.
        /// </summary>
        public static Guid? TryGetLastDrawing(Guid jobId, Guid? drawingTypeId)
        {
            try
            {
                var instance = new LastDrawing();
                return instance.GetLastDrawing(jobId, drawingTypeId);
            }
            catch(Exception ex)
            {
                ex.Dump();
            }
            return null;
        }

        public Guid? GetLastDrawing(Guid jobId, Guid? drawingTypeId)
        {
            var lastDrawingTable = m_dataSet.LastDrawing;
            var lastDrawingRows = lastDrawingTable.Rows;

            Guid? drawingId;

            if(drawingTypeId.HasValue)
            {
                var lastDrawingRow = lastDrawingTable.FindByJobIdDrawingTypeId(jobId, drawingTypeId.Value);
                if(lastDrawingRow != null)
                    return lastDrawingRow.DrawingId;

                return null;
            }

            // Without a type, the newest row for the job wins across all types; for example rows
            // (type A, D1, 10:00) and (type B, D2, 11:00) give D2. The strict comparison keeps the
            // first row on equal times, and a job with no rows returns null.
            drawingId = null;
            DateTime time = DateTime.MinValue;
            foreach(DsLastDrawing.LastDrawingRow lastDrawingRow in lastDrawingRows)
            {
                if(lastDrawingRow.JobId != jobId)
                    continue;

                if(lastDrawingRow.DateTime > time)
                {
                    drawingId = lastDrawingRow.DrawingId;
                    time = lastDrawingRow.DateTime;
                }
            }
            
            return drawingId;
        }

        public static void TryRemoveLastDrawingIfDrawingTypeIdIsDifferent(Guid drawingId, Guid drawingTypeId)
        {
            try
            {
                var instance = new LastDrawing();
                instance.RemoveLastDrawingIfDrawingTypeIdIsDifferent(drawingId, drawingTypeId);
                instance.Save();
            }
            catch(Exception ex)
            {
                ex.Dump();
            }
        }

        public void RemoveLastDrawingIfDrawingTypeIdIsDifferent(Guid drawingId, Guid drawingTypeId)
        {
            var lastDrawingTable = m_dataSet.LastDrawing;
            var lastDrawingRows = lastDrawingTable.Rows;

            // Walks backwards because Delete removes a newly added row from Rows at once, which
            // would shift later indices in a forward loop.
            for(var i = lastDrawingRows.Count - 1; i >= 0; --i)
            {
                var lastDrawingRow = (DsLastDrawing.LastDrawingRow)lastDrawingRows[i];
                
                if(lastDrawingRow.DrawingId == drawingId)
                {
                    // Keeps the row under the given type and drops this drawing's rows under any
                    // other type, in every job.
                    if(lastDrawingRow.DrawingTypeId != drawingTypeId)
                        lastDrawingRow.Delete();
                }
            }
        }

        public static void TryRemoveLastDrawing(Guid drawingId)
        {
            try
            {
                var instance = new LastDrawing();
                instance.RemoveLastDrawing(drawingId);
                instance.Save();
            }
            catch(Exception ex)
            {
                ex.Dump();
            }
        }

        public void RemoveLastDrawing(Guid drawingId)
        {
            var lastDrawingTable = m_dataSet.LastDrawing;
            var lastDrawingRows = lastDrawingTable.Rows;

            for(var i = lastDrawingRows.Count - 1; i >= 0; --i)
            {
                var lastDrawingRow = (DsLastDrawing.LastDrawingRow)lastDrawingRows[i];
                
                // Matches on drawing id alone, so every job and type that pointed at this drawing
                // loses its entry.
                if(lastDrawingRow.DrawingId == drawingId)
                    lastDrawingRow.Delete();
            }
        }
    }
}
