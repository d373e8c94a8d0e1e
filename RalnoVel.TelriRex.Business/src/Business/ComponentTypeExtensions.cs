/*
 * Gives display names for component types, a display list for all of them, and an array of the
 * concrete types without None and All.
 */
using System;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  public static class ComponentTypeExtensions
  {
    /// <summary>
    /// SiteDatum and SitePoint get localized names and None gets the bracketed none text. Every
    /// other value, All included, returns an empty string.
    /// </summary>
    public static string GetFriendlyName(this ComponentType value)
    {
      string str;
      switch (value)
      {
        case ComponentType.SiteDatum:
          str = StringsCtb.SiteDatum;
          break;
        case ComponentType.SitePoint:
          str = StringsCtb.SitePoint;
          break;
        case ComponentType.None:
          str = StringsBiz.NoneBrackets;
          break;
        default:
          str = string.Empty;
          break;
      }
      return str;
    }

    public static DisplayValueItems GetList(this ComponentType value)
    {
      // The value argument is not used; the list covers every ComponentType and labels each one
      // through GetFriendlyName.
      return DisplayValueItems.GetList<ComponentType>(GetFriendlyName);
    }

    /// <summary>
    /// Uses Enum.GetValues order, which is ascending by underlying value. The value argument is
    /// ignored.
    /// </summary>
    public static ComponentType[] GetComponentTypes(this ComponentType value)
    {
      var componentTypes = new System.Collections.Generic.List<ComponentType>();
      foreach (ComponentType componentType in Enum.GetValues(typeof(ComponentType)))
      {
        if (componentType == ComponentType.None) continue;
        if (componentType == ComponentType.All) continue;
        componentTypes.Add(componentType);
      }
      return componentTypes.ToArray();
    }
  }
}
