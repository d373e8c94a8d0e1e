/*
 * Turns ExtrudedProfile definitions into AutoCAD Solid3d entities. CreateSolids walks each profile
 * and, recursively, its sub-profiles, building one ExtrudedProfileSolid per profile and collecting
 * the solids into one collection. A straight profile becomes a region at the origin, placed in
 * body coordinates and swept along a straight line. A revolved profile is swept a full turn about
 * its coordinate X axis. Both paths then trim the solid with the optional start and end planes.
 * The offsets computed in the constructor lengthen the extrusion at each end that has such a
 * plane.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using DBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Matrix3d = Autodesk.AutoCAD.Geometry.Matrix3d;
using Plane = Autodesk.AutoCAD.Geometry.Plane;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Region = Autodesk.AutoCAD.DatabaseServices.Region;

// Colour
using DrawingColor = System.Drawing.Color;

using Dravidor.Geometry;
using Dravidor.Geometry.Body;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Point3D = Dravidor.Geometry.Point3D;
using Vector3D = Dravidor.Geometry.Vector3D;

namespace Dravidor.AutoCAD
{
	public class ExtrudedProfileSolid
	{
		public ExtrudedProfile ExtrudedProfile { get; protected set; }
		public Coordinates3D BodyCoordinates { get; protected set; }
		/// <summary>
		/// Extra length added at each end that has a cutting plane; it stays zero at an end without
		/// one.
		/// </summary>
		protected double StartOffset { get; set; }
		protected double EndOffset { get; set; }

		public ExtrudedProfileSolid(ExtrudedProfile extrudedProfile)
		{
			ExtrudedProfile = extrudedProfile;
			BodyCoordinates = ExtrudedProfile.GetBodyCoordinates();

			Extents3D profileExtents = ExtrudedProfile.ProfileShape?.PolylineExtents?.GetExtents();
			if (profileExtents != null && !profileExtents.IsNull)
			{
				// The offset is the profile's bounding-box diagonal, e.g. extents from (0,0,0) to
				// (30,40,0) give 50. It is added to the extrusion length in CreateExtrusionPath
				// and to the start position in CreateExtrudedSolid.
				double bboxMax = profileExtents.MinPoint.DistanceTo(profileExtents.MaxPoint);
				if (ExtrudedProfile.PlaneAtStart != null)
					StartOffset = bboxMax;
				if (ExtrudedProfile.PlaneAtEnd != null)
					EndOffset = bboxMax;
			}
		}

		public static DBObjectCollection CreateSolids(IEnumerable<ExtrudedProfile> extrudedProfiles)
		{
			var solids = new DBObjectCollection();
			return CreateSolids(extrudedProfiles, solids);
		}

		/// <summary>
		/// Appends to the caller's collection, which is how sub-profiles recurse into the same
		/// result. An exception for one profile is logged under its Role and the loop continues, so
		/// that profile's sub-profiles are then skipped.
		/// </summary>
		public static DBObjectCollection CreateSolids(IEnumerable<ExtrudedProfile> extrudedProfiles, DBObjectCollection solids)
		{
			if (extrudedProfiles != null)
			{
				foreach (ExtrudedProfile extrudedProfile in extrudedProfiles)
				{
					try
					{
						var extrudedProfileSolid = new ExtrudedProfileSolid(extrudedProfile);
						Solid3d solid = extrudedProfileSolid.CreateSolid();
						if (solid != null && !solid.IsNull)
							solids.Add(solid);
						else
							solid.DisposeOf();

						// Add any child extruded solids
						CreateSolids(extrudedProfile.SubExtrudedProfiles, solids);
					}
					catch (Exception ex)
					{
						ex.Dump(extrudedProfile.Role);
					}
				}
			}

			return solids;
		}

		public Solid3d CreateSolid()
		{
			// IsRevolved alone chooses the construction path; both paths end in ApplyCuts.
			if (ExtrudedProfile.IsRevolved)
				return CreateRevolvedSolid();

			return CreateExtrudedSolid();
		}

		protected Solid3d CreateRevolvedSolid()
		{
			var solid = new Solid3d();
			try
			{
				// The profile is copied into world space by the revolve coordinates; only its
				// first polyline is revolved.
				Coordinates3D cRevolve = ExtrudedProfile.GetRevolveCoordinates();
				Matrix3D m = cRevolve.UcsToWcs();
				PolylineExtents3Ds profile = ExtrudedProfile.ProfileShape?.PolylineExtents?.TransformedCopy(m);

				if (profile == null && profile.Count == 0)
					return null;

				using (Polyline polyline = PolylineConverter.AsAcadPolyline(profile[0].Polyline))
				{
					if (polyline == null)
						return null;

					var revolveOptions = new RevolveOptions();
					// Anti-clockwise
					Coordinates cd = ExtrudedProfile.Coordinates.AsAcadCoordinates();
					// A full turn of 2π radians starting at angle 0, about an axis through
					// cd.Origin along cd.XAxis. On any exception the catch below disposes the
					// solid and returns null.
					solid.CreateRevolvedSolid(polyline, cd.Origin, cd.XAxis, Math.PI * 2.0, 0.0, revolveOptions);

					if (!solid.IsNull)
						ApplyCuts(solid);

					return solid;
				}
			}
			catch (Exception)
			{
				solid.DisposeOf();
				solid = null;
			}

			return solid;
		}

		protected Solid3d CreateExtrudedSolid()
		{
			var solid = new Solid3d();
			try
			{
				// The solid takes the database's current defaults first; layer and colour below
				// then override them only when Role or Color is set.
				solid.SetDatabaseDefaults();

				// The extrusion path must penetrate the region, so punch the sample pont through it
				Point3D sampleVertexPoint;
				using (Region region = CreateRegionAtOrigin(out sampleVertexPoint))
				{
					if (region != null && !region.IsNull)
					{
						// Create a UCS location for the region
						Coordinates bCoords = BodyCoordinates.AsAcadCoordinates();

						// Address any stock offset
						bCoords.Origin += bCoords.ZAxis * StartOffset;

						// Put the region origin to the start
						Matrix3d toWcs = bCoords.UcsToWcs();
						// The region was built around the origin, so this one transform places it
						// at the offset start of the body.
						region.TransformBy(toWcs);

						// The sample vertex gets the same transform as the region, so the path
						// starts on the region's boundary.
						Point3d samplePoint = sampleVertexPoint.AsAcadPoint3d().TransformBy(toWcs);
						using (Curve extrusionPath = CreateExtrusionPath(samplePoint))
						{
							// The line runs along negative body Z, so the swept solid extends from
							// the start offset down past the nominal length.
							solid.ExtrudeAlongPath(region, extrusionPath, 0.0);

							// Put this solid into the appropriate layer
							if (!string.IsNullOrEmpty(ExtrudedProfile.Role))
							{
								// Role is used as the layer name; an empty Role leaves the default
								// layer.
								ObjectId acadLayerId = AcadLayer.AutoCreateLayer(ExtrudedProfile.Role);
								solid.LayerId = acadLayerId;
							}

							// Colour
							DrawingColor? color = ExtrudedProfile.Color;
							if (color != null)
							{
								solid.Color = Autodesk.AutoCAD.Colors.Color.FromColor(color.Value);
								// Alpha below 255 becomes a transparency; fully opaque colours
								// leave Transparency untouched.
								if (color.Value.A != 255)
									solid.Transparency = new Transparency(color.Value.A);
							}
						}
					}
				}

				// Runs even when no region was made; ApplyCuts returns at once when the solid's
				// IsNull reports true.
				ApplyCuts(solid);
			}
			catch (Exception)
			{
				solid.DisposeOf();
				solid = null;
			}

			return solid;
		}

		protected void ApplyCuts(Solid3d solid)
		{
			if (solid.IsNull)
				return;

			// The planes need to be small (about as large as the bounding box to make sure the cut is sucessful)
			Plane3D planeAtStart = ExtrudedProfile.PlaneAtStart;
			if (planeAtStart != null)
			{
				// Each plane's normal is negated before slicing, and Slice keeps one side of the
				// plane, so the sign decides which part of the solid survives.
				using (var sliceAtStart = new Plane(planeAtStart.Point.AsAcadPoint3d(), -planeAtStart.Normal.AsAcadVector3d()))
				{
					solid.Slice(sliceAtStart);
				}
			}

			Plane3D planeAtEnd = ExtrudedProfile.PlaneAtEnd;
			if (planeAtEnd != null)
			{
				using (var sliceAtEnd = new Plane(planeAtEnd.Point.AsAcadPoint3d(), -planeAtEnd.Normal.AsAcadVector3d()))
				{
					solid.Slice(sliceAtEnd);
				}
			}
		}

		/// <summary>
		/// Creates an extrusion profile at scenario origin. The scenario is punched
		/// </summary>
		public Region CreateRegionAtOrigin(out Point3D sampleVertexPoint)
		{
			// Returns null with no sample point when the profile has no polyline shape.
			sampleVertexPoint = null;
			PolylineExtents3Ds pPolylineShape = ExtrudedProfile.ProfileShape?.PolylineExtents;
			if (pPolylineShape == null)
				return null;

			// Polylines are combined in order: the first forms the base, and each later one is
			// subtracted if DetermineIsVoid flags it, otherwise united. Example: an outer
			// rectangle followed by a void circle gives the rectangle with a hole.
			PointVectorTolerance tolerance = ExtrudedProfile.GetExtrudedProfileTolerance();
			Region region = null;
			bool[] pIsVoid = ExtrudedProfile.DetermineIsVoid(pPolylineShape, tolerance);
			for (int i = 0; i < pPolylineShape.Count; i++)
			{
				Polyline3D pPolyline = pPolylineShape[i].Polyline;
				var bIsVoid = pIsVoid[i];

				// Sample a vertex that is outside all the profiles
				if (sampleVertexPoint == null)
				{
					Vertex3Ds vertices = pPolyline.Vertices;
					if (vertices != null && vertices.Count > 0)
						sampleVertexPoint = vertices[0].Point;
				}

				using (Polyline polyline = PolylineConverter.AsAcadPolyline(pPolyline))
				{
					DBObjectCollection regionParts = null;
					try
					{
						// MakeRegions doesn't obey Plane, so apply it to the corresponding ucs
						regionParts = AcadRegion.MakeRegions(polyline);

						Region pRegionSlice = null;
						// One polyline can yield several region parts; they are united into a
						// single slice before it is combined with the running region.
						foreach (Region regionPart in regionParts)
						{
							if (pRegionSlice == null)
								pRegionSlice = regionPart;
							else
								pRegionSlice.BooleanOperation(BooleanOperationType.BoolUnite, regionPart);
						}

						// The first slice becomes the base whatever its void flag says.
						if (region == null)
							region = pRegionSlice;
						else
						{
							if (bIsVoid)
								region.BooleanOperation(BooleanOperationType.BoolSubtract, pRegionSlice);
							else
								region.BooleanOperation(BooleanOperationType.BoolUnite, pRegionSlice);
						}
					}
					catch (Exception)
					{
						// Clearing region before rethrowing lets the finally block dispose every
						// part of this polyline, including one that had just become the region.
						region = null;
						throw;
					}
					finally
					{
						// Every part except the one kept as the running region is disposed,
						// including a slice already merged into it.
						if (regionParts != null)
						{
							foreach (Region entity in regionParts)
							{
								if (entity == region) continue;
								entity.DisposeOf();
							}
						}
					}
				}
			}

			return region;
		}

		public Curve CreateExtrusionPath(Point3d samplePoint)
		{
			Point3D p1 = samplePoint.AsPoint3D();
			// Example: Length 100 with both offsets 10 gives a path of 120. Because the origin was
			// shifted up by the start offset, the solid spans z = 10 to z = -110 in body
			// coordinates, overrunning both nominal ends by 10.
			Point3D p2 = p1 - (BodyCoordinates.ZAxis * (ExtrudedProfile.Length + StartOffset + EndOffset));
			return new Line(p1.AsAcadPoint3d(), p2.AsAcadPoint3d());
		}
	}
}
