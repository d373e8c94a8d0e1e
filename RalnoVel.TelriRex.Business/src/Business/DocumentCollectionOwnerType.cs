/*
 * Defines the kinds of owner a document collection can have, with extension methods that turn a
 * kind into display text, a sorted display list for pickers, and the folder path data used for
 * that owner.
 */
#region Using directives

using System;
using Dravidor.Business;

#endregion

namespace RalnoVel.TelriRex.Business
  {
  public enum DocumentCollectionOwnerType
    {
    General = 0,
    Project = 1,
    Company = 2,
    Contact = 3,
    }

  public static class DocumentCollectionOwnerTypeExtensions
    {
    /// <summary>
    /// Project, Company and Contact map to their localised names; General and any undefined numeric
    /// value fall to the default branch and are shown in parentheses.
    /// </summary>
    public static string GetFriendlyName(this DocumentCollectionOwnerType value)
      {
      switch (value)
        {
        case DocumentCollectionOwnerType.Project:
          return StringsBiz.Project;
        case DocumentCollectionOwnerType.Company:
          return StringsBiz.Company;
        case DocumentCollectionOwnerType.Contact:
          return StringsBiz.Contact;
        default:
          return "(" + StringsBiz.General + ")";
        }
      }

    /// <summary>
    /// The list is built from the whole enum type, using GetFriendlyName for each entry's text, so
    /// the receiving value does not affect the result.
    /// </summary>
    public static DisplayValueItems GetList(this DocumentCollectionOwnerType value)
      {
      return DisplayValueItems.GetSortedList<DocumentCollectionOwnerType>(GetFriendlyName);
      }

    public static IPathDataOwner GetPathData(this DocumentCollectionOwnerType value, Guid ownerId, string ownerFolder)
      {
      // Only Project owners get their path data from PathDataProject, looked up by id; every other
      // kind gets a PathDataOwner built from the id and folder passed in.
      if (value == DocumentCollectionOwnerType.Project)
        return PathDataProject.GetPathDataProject(ownerId);
      return new PathDataOwner(ownerId, ownerFolder);
      }
    }
  }
