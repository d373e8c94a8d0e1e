using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// AutoCAD operations for Site Datum components.
    /// </summary>
    public class SiteDatumAcad
    {
        #region Properties

        /// <summary>
        /// The Guid of the Site Datum the user last added, edited, or highlighted.
        /// </summary>
        public static Guid LastSiteDatumId { get; set; }

        #endregion

        #region Create

        /// <summary>
        /// Creates a new site datum.
        /// </summary>
        /// <remarks>Picks the insertion point, then adds the business object and 
        /// entities if completed successfully.</remarks>
        /// <returns>The new SiteDatum object, or null if failed or cancelled.</returns>
        public static SiteDatum NewSiteDatum()
        {
            // Returns null when no model can be obtained, and in that case no datum is added.
            Model model = ComponentAcad.AutoCreateModel(true);

            if (model == null)
                return null;

            // The datum is added to the model before the pick. Every exit except success must
            // remove it again.
            SiteDatum newSiteDatum = model.SiteDatums.AddNewSiteDatum();

            ObjectId objectId = ObjectId.Null;

            while (true)
            {
                PromptStatus dragStatus = PickSiteDatumLocation(newSiteDatum);

                switch (dragStatus)
                {
                    //- The pick failed, so try again
                    case PromptStatus.Error:
                        // An Error status comes after an exception has already been shown, so the
                        // user is prompted again. A pick that keeps failing repeats forever.
                        continue;

                    //- Show the form, exit the loop if it succeeds
                    case (PromptStatus.OK):
                    // None falls through to the same path as OK, so the form opens even without a
                    // new pick.
                    case PromptStatus.None:
                        PromptStatus result = EditDrawSiteDatum(newSiteDatum, ref objectId);

                        switch (result)
                        {
                            case PromptStatus.OK:
                                return newSiteDatum;
                        }
                        // A form result other than OK leaves the switch and reaches the removal
                        // below.
                        break;
                }

                //- User cancelled, so delete the site datum and return null
                model.SiteDatums.Remove(newSiteDatum);

                // The while loop only repeats through continue. Every other path returns inside
                // the first pass.
                return null;
            }
        }

        /// <summary>
        /// Picks the Site Datum location.
        /// </summary>
        static PromptStatus PickSiteDatumLocation(SiteDatum siteDatum)
        {
            Coordinates coordinates;

            try
            {
                //- Use the basic pointer prompt
                coordinates = ComponentAcad.PickCoordinates();

                // A null pick counts as a cancel, so the caller deletes the new datum.
                if (coordinates == null)
                    return PromptStatus.Cancel;

                siteDatum.Coordinates = coordinates.AsCoordinates3D();
            }
            catch (Exception e)
            {
                e.ShowException();

                return PromptStatus.Error;
            }

            return PromptStatus.OK;
        }

        #endregion

        /// <summary>
        /// Shows the edit form, updates the business object and draws the site datum
        /// and its site points.
        /// </summary>
        /// <param name="siteDatum">The SiteDatum business object.</param>
        /// <param name="objectId">The ObjectId of the site datum entity, or null for a new entity.</param>
        /// <returns>OK if the site datum was drawn, otherwise Cancel.</returns>
        public static PromptStatus EditDrawSiteDatum(SiteDatum siteDatum, ref ObjectId objectId)
        {
            // These values are taken before the form edits the object, so UpdateSitePoints can
            // detect changes.
            string originalPointBlock = siteDatum.PointBlock;
            string originalLayer = siteDatum.Layer;
            string originalNumber = siteDatum.Number;
            int originalNumberPadding = siteDatum.NumberPadding;

            DialogResult result = SiteDatumManager.EditSiteDatum(siteDatum);

            switch (result)
            {
                case DialogResult.OK:

                    LastSiteDatumId = siteDatum.Id;

                    using (new TelriRexTransaction(null, false))
                    {
                        // A new datum arrives with a null id. An entity already tagged for this
                        // datum through XData is reused, so a second entity is not drawn.
                        if (objectId.IsNull)
                        {
                            ComponentXData xd = ComponentAcad.FindComponentXData(siteDatum);

                            if (xd != null)
                                objectId = xd.ObjectId;
                        }

                        // Draw returns the entity's id. Because objectId is passed by ref, the
                        // caller keeps that id.
                        objectId = SiteDatumDrawer.Draw(siteDatum, objectId, ComponentDrawerFlags.Draw);

                        // This runs inside the same transaction as the datum drawing, so both are
                        // committed together.
                        UpdateSitePoints(siteDatum, originalPointBlock, originalLayer, originalNumber, originalNumberPadding);
                    }
                    
                    return PromptStatus.OK;
            }

            //- The form was cancelled
            return PromptStatus.Cancel;
        }

        /// <summary>
        /// Updates the Site Points draw blocks with new values.
        /// </summary>
        /// <param name="siteDatum">The site datum, containing the new values.</param>
        /// <param name="originalPointBlock">The original values used to check if any of the values have changed.</param>
        public static void UpdateSitePoints(SiteDatum siteDatum, string originalPointBlock,
            string originalLayer, string originalNumber, int originalNumberPadding)
        {
            // Points are redrawn only when a value they display changes. Name, datum block and
            // comments do not trigger a redraw.
            if (siteDatum.PointBlock == originalPointBlock && siteDatum.Layer == originalLayer
                && siteDatum.Number == originalNumber && siteDatum.NumberPadding == originalNumberPadding)
                return;

            UpdateSitePoints(siteDatum);
        }

        /// <summary>
        /// Updates the Site Points draw blocks with new values.
        /// </summary>
        /// <param name="siteDatum">The site datum, containing the new values.</param>
        public static void UpdateSitePoints(SiteDatum siteDatum)
        {
            ComponentXDataDictionary allXd = new ComponentXDataDictionary();

            // All XData is loaded once, instead of searching per point.
            allXd.LoadAll();

            ComponentDrawerList drawerList = new ComponentDrawerList();

            SitePoints sitePoints = siteDatum.Model.SitePoints;

            foreach (SitePoint sitePoint in sitePoints)
            {
                // Only points linked to this datum by SiteDatumId are redrawn.
                if (sitePoint.SiteDatumId != siteDatum.Id)
                    continue;

                ObjectId objectId = ObjectId.Null;

                ComponentXData xd = allXd.GetComponentXData(sitePoint.Id);

                if (xd != null)
                    objectId = xd.ObjectId;

                // A point with no XData gets a null id, which the drawer treats as a new entity.
                // AddDrawer keeps one drawer per point.
                drawerList.AddDrawer(sitePoint, objectId, flags: ComponentDrawerFlags.None);
            }

            // DrawList draws all the points in a single batch after the list is built.
            drawerList.DrawList(null);
        }

        #region Export

        public static void PickExport()
        {
            // Prompt user to select components
            Dictionary<IComponent, ComponentXData> components = ComponentAcad.PickComponents(ComponentType.SitePoint, false);

            // Nothing is exported when the pick is cancelled or selects nothing.
            if (components == null || components.Count == 0)
                return;

            // Group the site points by site datum
            Dictionary<Guid, List<SitePoint>> siteDatums = new Dictionary<Guid, List<SitePoint>>();

            foreach (KeyValuePair<IComponent, ComponentXData> kvp in components)
            {
                // Any selected component that is not a SitePoint is skipped.
                SitePoint sitePoint = kvp.Key as SitePoint;

                if (sitePoint == null)
                    continue;

                List<SitePoint> sitePoints;

                // Points are grouped by SiteDatumId, so each datum gets its own CSV file.
                if (!siteDatums.TryGetValue(sitePoint.SiteDatumId, out sitePoints))
                {
                    sitePoints = new List<SitePoint>();

                    siteDatums[sitePoint.SiteDatumId] = sitePoints;
                }

                sitePoints.Add(sitePoint);
            }

            // Now go through each site datum
            foreach (KeyValuePair<Guid, List<SitePoint>> kvp in siteDatums)
            {
                try
                {
                    List<SitePoint> fullySelectedSet = kvp.Value;

                    if (fullySelectedSet.Count == 0)
                        continue;

                    // The datum is taken from the first point. All points in the group share its
                    // Id.
                    SiteDatum siteDatum = fullySelectedSet[0].SiteDatum;

                    if (siteDatum == null)
                        continue;

                    SiteDatumExporter exporter = new SiteDatumExporter(siteDatum,
                        SiteDatumExportUnitEnum.Millimetres, fullySelectedSet);

                    if (!exporter.GenerateExportData())
                        // Done with this site point index
                        continue;

                    // Prompt user to save
                    SaveFileDialog dialog = new SaveFileDialog();

                    dialog.Filter = "Comma-separated values (*.csv)|*.csv|All files (*.*)|*.*";
                    // A timestamp to the second is added so that repeated exports do not share a
                    // default file name.
                    dialog.FileName = siteDatum.Name + " " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss")
                        + ".csv";
                    dialog.RestoreDirectory = true;

                    if (dialog.ShowDialog() != DialogResult.OK)
                        // Done with this site point index
                        continue;

                    //- Write the results
                    using (System.IO.StreamWriter sw = System.IO.File.CreateText(dialog.FileName))
                    {
                        // File.CreateText overwrites an existing file. The using block closes the
                        // file even if writing throws.
                        exporter.WriteToStream(sw, ",");
                    }
                }
                catch (Exception ex)
                {
                    // A failure is reported for that datum only, and the loop goes on to the next
                    // one.
                    FormMessage.ShowError(ex);
                }
            }
        }

        #endregion
    }
}
