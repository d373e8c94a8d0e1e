using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Linq;

namespace Dravidor.AutoCAD
{
	public class AcadZoom
	{
		/// <summary>
		/// Number of the active viewport, taken from CVPORT; 1 is the paper space viewport in a
		/// layout.
		/// </summary>
		public static int CurrentViewPort
			=> Convert.ToInt32(Application.GetSystemVariable("CVPORT"));

		/// <summary>
		/// Add this function, because the global <see cref="ExtentsExtensions.CalcExtents"/> function can not get correct value.
		/// </summary>
		/// <param name="objectIds"></param>
		/// <returns></returns>
		public static Extents3d CalcExtents(ObjectId[] objectIds)
		{
			// Entities whose extents throw are reported and left out, so the result can be empty
			// when none succeed.
			var extents = new Extents3d();
			using (var scopeT = new AutoTransaction())
			{
				var trans = scopeT.Transaction;
				foreach (var objectId in objectIds)
				{
					if (trans.GetObject(objectId, OpenMode.ForRead) is not Entity entity)
						continue;

					try
					{
						//- 간혹 다른 레이어에서 GeometricExtents 를 구할 수는 없다는 에러가 발생할 수 있다.
						//- 이럴때에 걸러낸다.
						var extents2 = entity.GeometricExtents;
						extents.AddIfNotNull(extents2);
					}
					catch (Exception ex)
					{
						MessageTools.ShowException(ex);
					}
				}
			}
			return extents;
		}

		/// <summary>
		/// Calc World -> DCS matrix, by ViewDirection, Target, and ViewTwist
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		public static Matrix3d Wcs2DcsMatrix(ViewTableRecord view)
		{
			// Builds DCS-to-WCS from view direction, target and twist, then inverts it to map
			// world points into display coordinates.
			var matrix = Matrix3d.PlaneToWorld(view.ViewDirection);                     // WCS -> 2DPlane(St. at WCS)

            matrix = Matrix3d.Displacement(view.Target - Point3d.Origin) * matrix;      // 2DPlane(St. at WCS) -> 2DPlane(St. at Target)
            matrix = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * matrix;
			return matrix.Inverse();
		}

		/// <summary>
		/// <para>가로:세로비는 개체 ViewPort 에 맞춰서 확대한다.</para>
		/// </summary>
		/// <param name="objectIds"></param>
		/// <param name="ucs"></param>
		public static void ZoomTo(ObjectId[] objectIds, CoordinateSystem3d? ucs, double factor)
		{
			var extents = CalcExtents(objectIds);
			ZoomTo(extents, ucs, factor);
		}


		/// <summary>
		/// <para>가로:세로비는 개체 ViewPort 에 맞춰서 확대한다.</para>
		/// </summary>
		/// <param name="extents"></param>
		/// <param name="ucs"></param>
		public static void ZoomTo(Extents3d? extents, CoordinateSystem3d? ucs , double factor)
		{
			var doc = Application.DocumentManager.MdiActiveDocument;
			var db = doc.Database;
			var ed = doc.Editor;

			//step 1: get Object extents from settings or current view.
			bool valid = false;
			var minPoint = Point3d.Origin;
			var maxPoint = Point3d.Origin;

			// A zero factor is treated as 1, so the view is never sized to zero.
			if (factor.IsEqualToZero())
				factor = 1.0;

			if (extents is not null)
			{
				var ext = (Extents3d)extents;
				if (false == ext.IsNull())
				{
					valid = true;
					minPoint = ext.MinPoint;
					maxPoint = ext.MaxPoint;
				}
			}

			// Without valid extents, the drawing extents are used: model space extents in model
			// tab or a floating viewport, paper space extents otherwise.
			if (false == valid)
			{
				db.UpdateExt(true);
				if (db.TileMode || (CurrentViewPort != 1))
				{
					minPoint = db.Extmin;
					maxPoint = db.Extmax;
				}
				else
				{
					minPoint = db.Pextmin;
					maxPoint = db.Pextmax;
				}
			}

			using (var scopeT = new AutoTransaction())
		    {
				using (var currentView = ed.GetCurrentView())
				{
					//아래에서 Width, Height 를 변경한 뒤 다시 화면에 반영해야 하므로 에러나게 된다,
					var screenTanMu = currentView.Width / currentView.Height;

					//- rev3.18 - patch target point, it may incorrect
					if (ucs is CoordinateSystem3d ucs1)
					{
						currentView.SetUcs(ucs1.Origin, ucs1.Xaxis, ucs1.Yaxis);
						currentView.Target = ucs1.Origin;
						
						//- Get angle by normal x-axis.
						currentView.ViewDirection = ucs1.Zaxis;
						var m = Matrix3d.WorldToPlane(currentView.ViewDirection);
						var v = ucs1.Xaxis.TransformBy(m);
						// Twist is the UCS X axis angle measured in the plane of the new view
						// direction.
						currentView.ViewTwist = Math.Atan2(v.Y, v.X);
					}

					var matrix = Wcs2DcsMatrix(currentView);
					var extWCS = new Extents3d(minPoint, maxPoint);
					extWCS.TransformBy(matrix);           //DCS 로 변경해준다.
					var width = Math.Abs(extWCS.MaxPoint.X - extWCS.MinPoint.X);
					var height = Math.Abs(extWCS.MaxPoint.Y - extWCS.MinPoint.Y);
					var centerPoint = new Point2d((extWCS.MaxPoint.X + extWCS.MinPoint.X) * 0.5, (extWCS.MaxPoint.Y + extWCS.MinPoint.Y) * 0.5);

					// The box is widened to the screen aspect ratio. For example, width 40, height
					// 10 on a 2.0 ratio gives height 20, so the width fits the screen.
					if (width > (height * screenTanMu))
						height = width / screenTanMu;

					// Factor scales both sides; 1.1 leaves a tenth of margin around the extents.
					currentView.Width = width * factor;
					currentView.Height = height * factor;
					currentView.CenterPoint = centerPoint;

					//- rev3.21 it will show the error dialog
					ed.SetCurrentView(currentView);
					ed.UpdateScreen();
				}
			}
		}
	}
}
