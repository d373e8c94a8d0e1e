/*
 * Pairs each Region with its area, read once when the pair is made. A list collects these pairs
 * from a DBObjectCollection and reorders them in place by the stored area.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD;

public class RegionArea
{
	public double Area { get; private set; }
	public Region Region { get; private set; }

	public RegionArea(Region region)
	{
		this.Region = region;
		// This is a snapshot, so later edits to the region don't change Area.
		this.Area = region.Area;
	}
}
public class RegionAreas : List<RegionArea>
{
	public RegionAreas() : base() { }
	public RegionAreas(DBObjectCollection regions) : this() => Add(regions);

	public void Add(DBObjectCollection regions)
	{
		foreach (var obj in regions)
		{
			// Objects that are not regions are skipped without error.
			if (obj is not Region r) 
				continue;

			var a = new RegionArea(r);
			Add(a);
		}
	}

	public void SortAscending()
	{
		// OrderBy is stable, so equal areas keep their insertion order, and copying back keeps
		// this list instance.
		var l = this.OrderBy(a => a.Area).ToList();
		for (int i = 0; i < Count; i++)
			this[i] = l[i];
	}
	public void SortDescending()
	{
		var l = this.OrderByDescending(a => a.Area).ToList();
		for (int i = 0; i < Count; i++)
			this[i] = l[i];
	}
}
