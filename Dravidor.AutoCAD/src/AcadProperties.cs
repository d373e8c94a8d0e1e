namespace Dravidor.AutoCAD
{
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// Provides some static tools to copy graphic properties between AutoCAD entities.
    /// </summary>
    public static class AcadProperties
    {
        /// <summary>
        /// Match graphic properties with underlaying geometry.
        /// </summary>
        public static void Match(Entity target, Entity source, bool copyXData)
        {
            // Null ids on the source are skipped so the target keeps its own layer, linetype,
            // material and visual style.
            if (!source.LayerId.IsNull) target.LayerId = source.LayerId;
            if (!source.LinetypeId.IsNull) target.LinetypeId = source.LinetypeId;

            target.LineWeight = source.LineWeight;

            if (!source.MaterialId.IsNull) target.MaterialId = source.MaterialId;

            // A null color or one with no color method leaves the target's color as it was.
            if (source.Color != null && !source.Color.IsNone)
                target.Color = source.Color;

            target.Visible = source.Visible;

            if (!source.VisualStyleId.IsNull)
                target.VisualStyleId = source.VisualStyleId;

            // The target's XData is replaced by the source's.
            if (copyXData) target.XData = source.XData;
        }
    }
}
