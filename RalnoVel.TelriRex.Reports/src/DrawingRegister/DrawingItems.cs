/*
 * A serializable list of DrawingItem records carrying their project's Id, which is fixed at
 * construction.
 */
using Dravidor.Business;
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Reports.DrawingRegister
{
    [Serializable]
    public class DrawingItems : List<DrawingItem>
    {
        public Guid ProjectId { get; private set; }

        public DrawingItems(Guid projectId)
        {
            ProjectId = projectId;
        }
    }
}
