/*
 * Serializable list of schedule rows. SetJobDrawingAndMaterialScheduleData links each row to its
 * schedule, drawing and job from the three dictionaries, one row at a time. A missing key throws
 * partway through the list, and the rows before it stay linked.
 */
using System;
using System.Collections.Generic;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Serializable]
    public class MaterialScheduleItemDatas : List<MaterialScheduleItemData>
    {
        internal void SetJobDrawingAndMaterialScheduleData(JobDataDictionary jobDataDictionary, DrawingDataDictionary drawingDataDictionary, MaterialScheduleDataDictionary materialScheduleDataDictionary)
        {
            foreach (MaterialScheduleItemData data in this)
                data.SetJobDrawingAndMaterialScheduleData(jobDataDictionary, drawingDataDictionary, materialScheduleDataDictionary);
        }
    }
}
