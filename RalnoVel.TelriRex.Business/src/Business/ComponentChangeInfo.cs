using Dravidor.Business;
using Dravidor.Geometry;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  // ComponentChangedInfo for top class and not child classes to refer to
  // types that relate to child classes e.g. MoveParentComponent and a Component
  // as parent can hold onparents and children which themselves must hold onparents
  public class ComponentChangeInfo
  {
    /// <summary>
    /// Holds a component's placement before and after an edit, and flags what changed between them:
    /// origin, axis direction, mirroring.
    /// </summary>
    protected Coordinates3D m_oldCoords;
    protected Coordinates3D m_newCoords;
    protected GeometryHelper.Axis m_axis;
    protected WhatChanged m_whatChanged;

    /// <summary>
    /// Identity placement with nothing flagged; the mirror axis defaults to X.
    /// </summary>
    public ComponentChangeInfo()
    {
      this.m_oldCoords = new Coordinates3D();
      this.m_newCoords = new Coordinates3D();
      this.m_axis = GeometryHelper.Axis.X;
      this.m_whatChanged = WhatChanged.None;
    }

    public ComponentChangeInfo(Coordinates3D oldCoords, Coordinates3D newCoords)
    {
      SetValues(oldCoords, newCoords);
    }

    public ComponentChangeInfo(IComponent oldComponent, IComponent newComponent)
    {
      var oldCoords = oldComponent.Coordinates;
      var newCoords = newComponent.Coordinates;
   
      SetValues(oldCoords, newCoords);    
    }

    public void SetValues(Coordinates3D oldCoords, Coordinates3D newCoords)
    {
      // Both placements are cloned, so later edits to the caller's coordinates do not change what
      // is recorded here.
      this.m_oldCoords = oldCoords.Clone();
      this.m_newCoords = newCoords.Clone();
      DetermineWhatChanged();
    }

    public Coordinates3D OldCoordinates 
    {
      get { return m_oldCoords; }
    }

    public Coordinates3D NewCoordinates 
    {
      get { return m_newCoords; }
    }

    public object ExtraInfo {get;set;}

    public bool IsMirrored
    {
      get { return this.m_whatChanged.HasFlag(WhatChanged.Mirrored); }
    }

    public GeometryHelper.Axis MirrorAxis
    {
      get { return m_axis; }
    }

    /// <summary>
    /// Returns true when the new axes form a left-handed set, that is, (X cross Y) dot Z is
    /// negative. The out axis is only a best guess at which axis was reflected. For example,
    /// flipping only Z gives X cross Y = +Z and a dot product of -1, so the result is mirrored.
    /// </summary>
    public static bool DetermineMirrorAxis(Coordinates3D oldCoords, Coordinates3D newCoords, out GeometryHelper.Axis axis)
    {
      // X, Y and Z could have been changed individually or like a
      // half flip (rotate around an axis 180degs)
      // Determine what type of mirror if any we have. Do not worry
      // at this stage which axis had changed - we will worry about that 
      // at the connector changed stage
      var crossProduct = newCoords.XAxis.CrossProduct(newCoords.YAxis);
      var dotProduct = crossProduct.DotProductRounded(newCoords.ZAxis);    
      if (dotProduct >= 0) 
      {
        // Zaxis should be complex opposite to cross product of the other cardinal axis
        // so no mirror
        axis = GeometryHelper.Axis.X; // axis not used really only return value of true for mirrored
        return false;
      }
      // The axes are tested in the order X, Z, Y; the first one whose direction reversed, with a
      // negative dot product, is reported.
      if (oldCoords.XAxis.DotProductRounded(newCoords.XAxis) < 0)
      {
        axis = GeometryHelper.Axis.X;
        return true;
      }
      if (oldCoords.ZAxis.DotProductRounded(newCoords.ZAxis) < 0)
      {
        axis = GeometryHelper.Axis.Z;
        return true;
      }
  
      if (oldCoords.YAxis.DotProductRounded(newCoords.YAxis) < 0)
      {
        // y axis might have flipped or another has and rotated by 180 
        var crossProductx = newCoords.YAxis.CrossProduct(newCoords.ZAxis);
        if (oldCoords.XAxis.DotProductRounded(crossProductx) < 0)
        {
          // x axis change
          axis = GeometryHelper.Axis.X;
          return true;
        }
        else
        {
          // other reasons 
          axis = GeometryHelper.Axis.Y;
          return true;
        }              
      }

      // Reached when the set is left-handed but no axis reversed; Z is reported.
      axis = GeometryHelper.Axis.Z;
      return true;
    }

    /// <summary>
    /// Recomputes the flags from the stored coordinates; call it again after any direct change to
    /// the coordinates.
    /// </summary>
    public WhatChanged DetermineWhatChanged()
    {
      m_whatChanged = WhatChanged.None;

      if (!m_oldCoords.Origin.IsEqualTo(m_newCoords.Origin))
        m_whatChanged |= WhatChanged.Insertion;

      // Any change in axis direction replaces the flags gathered so far with Direction.
      if ((!(m_oldCoords.XAxis.IsEqualTo(m_newCoords.XAxis) &&
             m_oldCoords.YAxis.IsEqualTo(m_newCoords.YAxis))) ||
             (!m_oldCoords.ZAxis.IsEqualTo(m_newCoords.ZAxis)))
        m_whatChanged = WhatChanged.Direction; // not overloaded like others as always false

      // Mirroring is tested last and also sets m_axis, which MirrorAxis returns.
      if (DetermineMirrorAxis(m_oldCoords, m_newCoords, out m_axis))
        m_whatChanged |= WhatChanged.Mirrored;

      return m_whatChanged;   
    }
     
    public WhatChanged WhatChanged
    {
      // used in subcomponent code to interrogate the principle component to find what has changed
      // so I can process the subcomponents.
      get {return m_whatChanged;}
      // The setter lets callers override the computed flags; a later DetermineWhatChanged call
      // overwrites them.
      set {m_whatChanged = value;}
    }

    /// <summary>
    /// Matrix that maps the old placement onto the new one.
    /// </summary>
    public Matrix3D GetMatrix3D()
    {
      return Matrix3D.AlignCoordinateSystem(this.m_oldCoords.Origin, this.m_oldCoords.XAxis, this.m_oldCoords.YAxis, this.m_oldCoords.ZAxis,
                                            this.m_newCoords.Origin, this.m_newCoords.XAxis, this.m_newCoords.YAxis, this.m_newCoords.ZAxis);
    }
  }
}
