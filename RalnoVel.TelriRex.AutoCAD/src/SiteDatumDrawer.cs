/*
 * Draws a SiteDatum into model space as a block reference. The static Draw overloads gather their
 * arguments into options, return ObjectId.Null for a null datum, and otherwise build a drawer and
 * call its instance Draw. That Draw runs MakeBlock inside a transaction while layers are unlocked,
 * shows any exception and returns ObjectId.Null on failure. MakeBlock places the datum's block at
 * its coordinates and fills the attributes. It then moves the reference onto the datum's layer and
 * stores the datum in an XRecord on the reference.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.Business;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

using SB_Geometry = Dravidor.Geometry;
using Dravidor.AutoCAD;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class SiteDatumDrawer
	{
		/// <summary>
		/// These attribute tag keys are shared: SitePointDrawer fills its point blocks with the
		/// same three tags.
		/// </summary>
		public const string NAME = "NAME";
		public const string NUMBER = "NUMBER";
		public const string COMMENTS = "COMMENTS";

		protected SiteDatumDrawerOptions m_options;

		public static ObjectId Draw(SiteDatum SiteDatum)
		{
			return Draw(SiteDatum, new ObjectId(), ComponentDrawerFlags.Draw);
		}

		public static ObjectId Draw(SiteDatum SiteDatum, ObjectId objectId, ComponentDrawerFlags flags = ComponentDrawerFlags.Draw)
		{
			SiteDatumDrawerOptions options = new SiteDatumDrawerOptions(SiteDatum, objectId, flags);
			return Draw(options);
		}

		public static ObjectId Draw(SiteDatumDrawerOptions options)
		{
			if (options.SiteDatum == null)
				return ObjectId.Null;

			var maker = new SiteDatumDrawer(options);
			return maker.Draw();
		}

		protected SiteDatumDrawer(SiteDatumDrawerOptions options)
		{
			m_options = options;
		}

		protected virtual ObjectId Draw()
		{
			using (var trans = new TelriRexTransaction())
			{
				try
				{
					// The layer unlock lasts only while MakeBlock runs and is released even when
					// it throws.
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
			SiteDatum siteDatum = m_options.SiteDatum;

			// The datum stores only a block name, and here it becomes a path under the
			// Blocks\SiteDatum standards folder.
			string blockName = SiteDatumManager.GetDatumBlockPath(siteDatum.DatumBlock);
			Coordinates cds = siteDatum.Coordinates.AsAcadCoordinates();

			// The UCS-to-WCS matrix of the datum's coordinates serves as the block's transform,
			// placing and orienting it.
			Matrix3d mat3d = cds.UcsToWcs();

			AutoTransaction atrans = compTrans.AutoTransaction;
			Transaction trans = atrans.Transaction;
			Database db = atrans.Database;
			BlockTableRecord space = atrans.GetModelSpace(OpenMode.ForRead);

			ComponentXData compXData = this.XDataForBlock();

			Dictionary<string, string> atts = new Dictionary<string, string>();
			atts[NAME] = siteDatum.Name;
			atts[NUMBER] = siteDatum.Number;
			atts[COMMENTS] = siteDatum.Comments;

			// The id from the options goes in here together with the matrix, the drawing's
			// Dimscale as scale, the attribute values and the XData.
			BlockReference br = ComponentAcad.MakeBlockReference(trans, id, space, blockName, mat3d, db.Dimscale, atts, compXData);

			// With an empty or null Layer name the reference keeps the layer that
			// MakeBlockReference gave it.
			if (!String.IsNullOrEmpty(siteDatum.Layer))
				br.LayerId = AcadLayer.AutoCreateLayer(siteDatum.Layer, compTrans.Database);

			// The XRecord holds the datum itself on the reference, along with the XData passed
			// above.
			StreamDictionary sd = new StreamDictionary(m_options.SiteDatum);
			sd.SetXRecord(trans, br);				

			// This is br.ObjectId, so a new block yields the id of the block just made.
			return br.ObjectId;

		}

		

		protected ComponentXData XDataForBlock()
		{
			return new ComponentXData(m_options.SiteDatum);
		}
	}
}
