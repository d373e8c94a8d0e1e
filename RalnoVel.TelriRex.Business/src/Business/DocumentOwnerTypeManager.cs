/*
 * Declares the owner kinds for bookmarks and extension methods giving each kind a display name, a
 * sorted display list and owner path data, mapped the same way as the document collection owner
 * kinds.
 */
#region Using directives

using System;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;

#endregion

namespace RalnoVel.TelriRex.Business
  {
  public enum BookmarkOwnerType
    {
    General = 0,
    Project = 1,
    Company = 2,
    Contact = 3,
    }

  public static class BookmarkOwnerTypeExtensions
    {
    /// <summary>
    /// General and any value outside the enum reach the default branch and show as the
    /// parenthesised General text.
    /// </summary>
    public static string GetFriendlyName(this BookmarkOwnerType value)
      {
      switch (value)
        {
        case BookmarkOwnerType.Project:
          return StringsBiz.Project;
        case BookmarkOwnerType.Company:
          return StringsBiz.Company;
        case BookmarkOwnerType.Contact:
          return StringsBiz.Contact;
        default:
          return "(" + StringsBiz.General + ")";
        }
      }

    public static DisplayValueItems GetList(this BookmarkOwnerType value)
      {
      return DisplayValueItems.GetSortedList<BookmarkOwnerType>(GetFriendlyName);
      }

    /// <summary>
    /// For Project owners, ownerFolder is not used; the path data comes from PathDataProject by
    /// ownerId alone.
    /// </summary>
    public static IPathDataOwner GetPathData(this BookmarkOwnerType value, Guid ownerId, string ownerFolder)
      {
      if (value == BookmarkOwnerType.Project)
        return PathDataProject.GetPathDataProject(ownerId);
      return new PathDataOwner(ownerId, ownerFolder);
      }
    }
  }
