/*
 * Draws a SitePoint into model space as a block reference and returns its ObjectId. It follows the
 * same static-to-instance path as SiteDatumDrawer: options, a null check, then a transaction with
 * layers unlocked around MakeBlock. Failures are shown and give ObjectId.Null. The point's own
 * site datum provides the block, the NAME attribute and the layer. The point itself provides the
 * position, the number and the comments, and it is stored in an XRecord on the reference.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.Business;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Dravidor.AutoCAD;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// These options carry what one drawing call needs; the parameterless constructor defaults
	/// Flags to Draw, as the other overloads do.
	/// </summary>
	public class SitePointDrawerOptions
	{
		public SitePoint SitePoint { get; set; }

		public ObjectId ObjectId { get; set; }

		public ComponentDrawerFlags Flags { get; set; }

		public SitePointDrawerOptions()
		{
			this.Flags = ComponentDrawerFlags.Draw;
		}

		public SitePointDrawerOptions(SitePoint sitePoint, ObjectId objectId, ComponentDrawerFlags flags = ComponentDrawerFlags.Draw)
		{
			this.SitePoint = sitePoint;
			this.ObjectId = objectId;
			this.Flags = flags;
		}

	}

	public class SitePointDrawer
	{
		protected SitePointDrawerOptions m_options;

		public static ObjectId Draw(SitePoint SitePoint)
		{
			return Draw(SitePoint, new ObjectId(), ComponentDrawerFlags.Draw);
		}

		public static ObjectId Draw(SitePoint SitePoint, ObjectId objectId, ComponentDrawerFlags flags = ComponentDrawerFlags.Draw)
		{
			var options = new SitePointDrawerOptions(SitePoint, objectId, flags);
			return Draw(options);
		}

		/// <summary>
		/// A null point returns ObjectId.Null before any transaction is opened.
		/// </summary>
		public static ObjectId Draw(SitePointDrawerOptions options)
		{
			if (options.SitePoint == null)
				return ObjectId.Null;

			var maker = new SitePointDrawer(options);
			return maker.Draw();
		}

		protected SitePointDrawer(SitePointDrawerOptions options)
		{
			m_options = options;
		}

		/// <summary>
		/// The transaction is disposed through using on every path, including the ObjectId.Null
		/// return after an exception.
		/// </summary>
		protected virtual ObjectId Draw()
		{
			using (var trans = new TelriRexTransaction())
			{
				try
				{
					using (new AcadLayerUnlock())
					{
						ObjectId id = MakeBlock(trans);
						return id;
					}
				}
				catch (System.Exception e)
				{
					AutoCADUtilities.ShowException(e);
				}
				return ObjectId.Null;
			}
		}

		protected virtual ObjectId MakeBlock(TelriRexTransaction compTrans)
		{
			// Make a new block

			ObjectId id = m_options.ObjectId;
			SitePoint sitePoint = m_options.SitePoint;

			Model model = sitePoint.Model;
			// The datum is looked up by SiteDatumId. If no datum comes back, the accesses below
			// throw, Draw shows the error and the result is ObjectId.Null.
			SiteDatum siteDatum = model.SiteDatums.GetSiteDatum(sitePoint.SiteDatumId);

			// The block comes from the datum's PointBlock, so every point that shares a datum uses
			// the same symbol from Blocks\SitePoint.
			string blockName = SitePointManager.GetPointBlockPath(siteDatum.PointBlock);
			Coordinates cds = sitePoint.Coordinates.AsAcadCoordinates();

			// The point's coordinates, mapped from UCS to WCS, become the block transform.
			Matrix3d mat3d = cds.UcsToWcs();

			AutoTransaction atrans = compTrans.AutoTransaction;
			Transaction trans = atrans.Transaction;
			Database db = atrans.Database;
			BlockTableRecord space = atrans.GetModelSpace(OpenMode.ForRead);

			ComponentXData compXData = this.XDataForBlock();

			Dictionary<string, string> atts = new Dictionary<string, string>();
			atts[SiteDatumDrawer.NAME] = siteDatum.Name;
			// FullNumber, not Number, fills the NUMBER tag. NAME shows the datum's name rather
			// than anything stored on the point.
			atts[SiteDatumDrawer.NUMBER] = sitePoint.FullNumber;
 			atts[SiteDatumDrawer.COMMENTS] = sitePoint.Comments;

			// The existing id from the options is passed on with the transform, the drawing's
			// Dimscale, the attributes and the XData.
			BlockReference br = ComponentAcad.MakeBlockReference(trans, id, space, blockName, mat3d, db.Dimscale, atts, compXData);

			// Put it on the site datum's layer if one is set
			if (!String.IsNullOrEmpty(siteDatum.Layer))
				br.LayerId = AcadLayer.AutoCreateLayer(siteDatum.Layer, compTrans.Database);

			// The SitePoint is written to an XRecord on the new reference, next to the XData made
			// by XDataForBlock.
			StreamDictionary sd = new StreamDictionary(m_options.SitePoint);
			sd.SetXRecord(trans, br);

			// This is the block reference's id, br.ObjectId.
			return br.ObjectId;

		}


		/// <summary>
		/// The XData is built from the point in the options, so it names the same component as the
		/// XRecord.
		/// </summary>
		protected ComponentXData XDataForBlock()
		{
			return new ComponentXData(m_options.SitePoint);
		}
	}
}
