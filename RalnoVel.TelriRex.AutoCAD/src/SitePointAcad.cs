using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using RalnoVel.TelriRex.Business;
using System.Windows.Forms;
using SB_Geometry = Dravidor.Geometry;
using Dravidor.AutoCAD;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class SitePointAcad
	{

		/// <summary>
		/// Returns null if there is no model or the user cancels; the unsaved point is then removed
		/// from the model.
		/// </summary>
		public static SitePoint NewSitePoint()
		{
			// Create a new site model if required
			var model = ComponentAcad.AutoCreateModel(true);
			if (model == null)
				return null;

			var sitePoint = model.SitePoints.AddNewSitePoint();
			
			// Default to previously used site datum id
			sitePoint.SiteDatumId = SiteDatumAcad.LastSiteDatumId;

			var objectId = ObjectId.Null;

			while (true)
			{
				var result = PickSitePointLocation(sitePoint);
				switch (result)
				{
					// Try picking again
					case PromptStatus.Error:
						// An error while picking has already been shown; the user is asked to pick
						// again.
						continue;

					// OK
					case PromptStatus.None:
					case PromptStatus.OK:
						result = EditDrawSitePoint(sitePoint, ref objectId);
						if (result == PromptStatus.OK)
							return sitePoint;
						// Falls through to removal when the edit dialog is cancelled.
						break;
				}

				// Cancelled
				model.SitePoints.Remove(sitePoint);
				return null;
			}

		}

		private static PromptStatus PickSitePointLocation(SitePoint sitePoint)
		{
			try
			{
				// A null result means the pick was cancelled.
				var coords = ComponentAcad.PickCoordinates();
				if (coords == null)
				{
					return PromptStatus.Cancel;
				}

				sitePoint.Coordinates = coords.AsCoordinates3D();

				return PromptStatus.OK;

			}
			catch (System.Exception ex)
			{
				AutoCADUtilities.ShowException(ex);
			}
			return PromptStatus.Error;
		}

		/// <summary>
		/// objectId is filled with the drawn entity's id so a later call redraws the same block.
		/// </summary>
		public static PromptStatus EditDrawSitePoint(SitePoint sitePoint, ref ObjectId objectId)
		{
			var result = SitePointManager.EditSitePoint(sitePoint);
			if (result != DialogResult.OK)
				return PromptStatus.Cancel;

			// Remember the chosen site datum for the next point
			SiteDatumAcad.LastSiteDatumId = sitePoint.SiteDatumId;

			// Use the same objectId as before if this is an edit operation
			if (objectId.IsNull)
			{
				// Possibly re-editing an existing point - get its ObjectId if the stream dictionary exists
				var xdata = ComponentAcad.FindComponentXData(sitePoint);
				if (xdata != null)
					objectId = xdata.ObjectId;
			}

			// Draw

			objectId = SitePointDrawer.Draw(sitePoint, objectId);

			return PromptStatus.OK;

		}


	}
}
