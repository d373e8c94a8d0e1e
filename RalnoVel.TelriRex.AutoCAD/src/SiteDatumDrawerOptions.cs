using System;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Options for drawing site datum components.
    /// </summary>
    public class SiteDatumDrawerOptions
    {
        #region Properties

        /// <summary>
        /// The datum to be drawn.
        /// </summary>
        public RalnoVel.TelriRex.Business.SiteDatum SiteDatum { get; set; }

        /// <summary>
        /// The ObjectId for the datum to be drawn. If null, a new entity will be drawn.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ObjectId { get; set; }

        /// <summary>
        /// Flags that modify behavior.
        /// </summary>
        public ComponentDrawerFlags Flags { get; set; }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public SiteDatumDrawerOptions()
        {
            // Draw is the default, matching the default of the other constructor.
            Flags = ComponentDrawerFlags.Draw;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sitePoint">The datum to be drawn.</param>
        /// <param name="objectId">The ObjectId for the datum to be drawn. If null, a new entity will be drawn.</param>
        public SiteDatumDrawerOptions(RalnoVel.TelriRex.Business.SiteDatum sitePoint,
            Autodesk.AutoCAD.DatabaseServices.ObjectId objectId,
            ComponentDrawerFlags flags = ComponentDrawerFlags.Draw)
        {
            // The parameter named sitePoint holds the SiteDatum.
            SiteDatum = sitePoint;
            ObjectId = objectId;
            Flags = flags;
        }
    }
}
