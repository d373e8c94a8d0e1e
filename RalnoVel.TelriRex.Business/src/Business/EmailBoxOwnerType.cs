/*
 * Defines the owner kinds for email boxes, which have no contact kind, and extensions that give
 * each kind display text and a sorted display list built from that text.
 */
#region Using directives

using Dravidor.Business;

#endregion

namespace RalnoVel.TelriRex.Business
  {
  public enum EmailBoxOwnerType
    {
    General,
    Project,
    Company,
    }

  public static class EmailBoxOwnerTypeExtensions
    {
    public static string GetFriendlyName(this EmailBoxOwnerType value)
      {
      // General and any undefined value leave the switch unmatched and get the parenthesised
      // General text.
      switch (value)
        {
        case EmailBoxOwnerType.Project:
          return StringsBiz.Project;
        case EmailBoxOwnerType.Company:
          return StringsBiz.Company;
        }
      return "(" + StringsBiz.General + ")";
      }

    public static DisplayValueItems GetList(this EmailBoxOwnerType value)
      {
      return DisplayValueItems.GetSortedList<EmailBoxOwnerType>(GetFriendlyName);
      }
    }
  }
