/*
 * Defines the RevUpType values with extension helpers that turn them into display lists and
 * friendly names. Each GetList overload ends in the nine-flag version. That version always adds
 * WorkInProgress, adds None only on request, and adds each other value whose flag is set.
 * IsPublicIssue groups the values: Preliminary through Redundant return true, and None,
 * WorkInProgress, CheckPrint and CheckApproved return false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Csla;
using Csla.Data;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Poco;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Each value has an explicit number, so reordering the members would not change what any of them
  /// equals.
  /// </summary>
  public enum RevUpType
  {
    None = 0,
    WorkInProgress = 1,
    CheckPrint = 2,
    CheckApproved = 3,
    Preliminary = 4,
    ForApproval = 5,
    ForTender = 6,
    ForConstruction = 7,
    AsBuilt = 8,
    Redundant = 9,
  }
  
  public static class RevUpTypeExtensions
  {
    public static DisplayValueItems GetList(this RevUpType revUpType)
    {
      // The default list leaves out None and includes every other value, nine items in all.
      return GetList(revUpType, false, true, true, true, true, true, true, true, true);
    }

    public static DisplayValueItems GetList(this RevUpType revUpType, Boolean includeNone)
    {
      // Passing true gives ten items, with None placed first.
      return GetList(revUpType, includeNone, true, true, true, true, true, true, true, true);
    }

    public static DisplayValueItems GetList(this RevUpType revUpType, Boolean includeNone, Boolean includeCheckPrint, 
      Boolean includeCheckApproved, Boolean includePreliminary, Boolean includeForApproval, 
      Boolean includeForTender, Boolean includeForConstruction, Boolean includeAsBuilt, Boolean includeRedundant)
    {
      DisplayValueItems items = new DisplayValueItems();
      // When it is included, None is added first so it heads the list.
      if (includeNone) items.Add(StringsBiz.NoneBrackets, RevUpType.None);
      // WorkInProgress has no flag, so every list returned contains it.
      items.Add(StringsCtb.WorkInProgress, RevUpType.WorkInProgress);
      if (includeCheckPrint) items.Add(StringsCtb.CheckPrint, RevUpType.CheckPrint);
      if (includeCheckApproved) items.Add(StringsCtb.CheckApproved, RevUpType.CheckApproved);
      if (includePreliminary) items.Add(StringsCtb.Preliminary, RevUpType.Preliminary);
      if (includeForApproval) items.Add(StringsCtb.ForApproval, RevUpType.ForApproval);
      if (includeForTender) items.Add(StringsCtb.ForTender, RevUpType.ForTender);
      if (includeForConstruction) items.Add(StringsCtb.ForConstruction, RevUpType.ForConstruction);
      if (includeAsBuilt) items.Add(StringsCtb.AsBuilt, RevUpType.AsBuilt);
      if (includeRedundant) items.Add(StringsCtb.Redundant, RevUpType.Redundant);
      return items;
    }
    
    public static String GetFriendlyName(this RevUpType revUpType)
    {
      switch (revUpType)
      {
        case RevUpType.WorkInProgress: return StringsCtb.WorkInProgress;
        case RevUpType.CheckPrint: return StringsCtb.CheckPrint;
        case RevUpType.CheckApproved: return StringsCtb.CheckApproved;
        case RevUpType.Preliminary: return StringsCtb.Preliminary;
        case RevUpType.ForApproval: return StringsCtb.ForApproval;
        case RevUpType.ForTender: return StringsCtb.ForTender;
        case RevUpType.ForConstruction: return StringsCtb.ForConstruction;
        case RevUpType.AsBuilt: return StringsCtb.AsBuilt;
        case RevUpType.Redundant: return StringsCtb.Redundant;
        // Covers None and also any integer cast to RevUpType that matches no named value.
        default: return StringsBiz.NoneBrackets;
      }
    }
    
    /// <summary>
    /// The values that return true are numbered 4 to 9, but the test uses the case labels and not a
    /// numeric range.
    /// </summary>
    public static Boolean IsPublicIssue(this RevUpType revUpType)
    {
      switch (revUpType)
      {
        case RevUpType.Preliminary:
        case RevUpType.ForApproval:
        case RevUpType.ForTender:
        case RevUpType.ForConstruction:
        case RevUpType.AsBuilt:
        case RevUpType.Redundant:
          return true;
        default:
          return false;
      }
    }
  }
}
