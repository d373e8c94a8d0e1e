/*
 * Holds a Model's site datums as a CSLA child list and exposes them through IComponents. Lookups
 * by Id, by name or by a set of ids scan the list in order. New datums come from SiteDatum
 * factories given the list's Model; they are added with list-change notifications suppressed and
 * are then told that their parent is set. Erased items stay in the list, where GetStatistics still
 * sees them, until RemoveErased or PurgeErased drops them. CheckUniqueName and CheckUniqueNumber
 * rename a datum that collides with another entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlTypes;
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  [Serializable()]
  public class SiteDatums : CoreBusinessListBase<SiteDatums, SiteDatum>, IComponents
  {
    /// <summary>
    /// Appended by the uniqueness checks. It has no leading space, so "Base" becomes "Base- Copy 0"
    /// before renumbering.
    /// </summary>
    public const string COPY_PREFIX = "- Copy ";

    #region Properties

    //---------------------------------------------------------------------------------------
    public Model Model
    //---------------------------------------------------------------------------------------
    {
      // Null when the list has no parent or its parent is not a Model.
      get { return this.Parent as Model; }
    }

    //---------------------------------------------------------------------------------------
    public void GetStatistics(out int newCount, out int editedCount, out int deletedCount, out int totalCount)
    //---------------------------------------------------------------------------------------
    {
      // Erased items are left out of the total. A new item counts as new unless it is erased, in
      // which case it counts nowhere. An older erased item counts as deleted, and an older dirty
      // one counts as edited. For example, one new, one new and erased, one old erased, one old
      // dirty and one clean item give new 1, deleted 1, edited 1, total 3.
      newCount = 0;
      editedCount = 0;
      deletedCount = 0;
      totalCount = 0;

      foreach (SiteDatum siteDatum in this)
      {
        if (!siteDatum.IsErased)
          totalCount += 1;

        if (siteDatum.IsNew)
        {
          if (siteDatum.IsErased) continue;
          newCount += 1;
        }
        else if (siteDatum.IsErased)
          deletedCount += 1;
        else if (siteDatum.IsDirty)
          editedCount += 1;
      }
    } // GetStatistics

    #endregion Properties

    #region Methods

    //---------------------------------------------------------------------------------------
    public SiteDatum GetSiteDatum(Guid id)
    //---------------------------------------------------------------------------------------
    {
      // Returns the first match, or null when no datum has the id.
      foreach (SiteDatum siteDatum in this)
      {
        if (siteDatum.Id == id)
          return siteDatum;
      }
      return null;
    }

    //---------------------------------------------------------------------------------------
    public SiteDatum GetSiteDatum(String name)
    //---------------------------------------------------------------------------------------
    {
      foreach (SiteDatum siteDatum in this)
      {
        // String == compares ordinally and is case-sensitive, so "North" does not match "north".
        // The first match is returned.
        if (siteDatum.Name == name)
          return siteDatum;
      }
      return null;
    }

    //---------------------------------------------------------------------------------------
    public List<SiteDatum> GetSiteDatums(IEnumerable<Guid> ids)
    //---------------------------------------------------------------------------------------
    {
      // Dictionary.Add throws ArgumentException when ids contains the same Guid twice. Results
      // follow the list's order, not the order of ids, and ids with no matching datum are skipped.
      Dictionary<Guid, Guid> idLookup = new Dictionary<Guid, Guid>();
      foreach (Guid id in ids) idLookup.Add(id, id);

      List<SiteDatum> siteDatums = new List<SiteDatum>();
      foreach (SiteDatum siteDatum in this)
      {
        if (!idLookup.ContainsKey(siteDatum.Id)) continue;
        siteDatums.Add(siteDatum);
      }

      return siteDatums;
    }

    //---------------------------------------------------------------------------------------
    public bool HasSiteDatum(Guid id)
    //---------------------------------------------------------------------------------------
    {
      return (null != GetSiteDatum(id));
    }

    //---------------------------------------------------------------------------------------
    public SiteDatum AddNewSiteDatum()
    //---------------------------------------------------------------------------------------
    {
      return AddNewSiteDatum(SiteDatumCreateOptions.New);
    }

    //---------------------------------------------------------------------------------------
    internal SiteDatum AddNewSiteDatum(SiteDatumCreateOptions options)
    //---------------------------------------------------------------------------------------
    {
      SiteDatum siteDatum = SiteDatum.NewSiteDatum(this.Model, options);
      // A datum made for a mismatch check is returned without being added to the list or getting
      // OnParentSet.
      if (SiteDatumCreateOptions.CreateForMismatchCheck != options)
      {
        // Notifications are switched off for the add and then switched on, whatever they were
        // before. OnParentSet runs only after the datum is in the list.
        this.RaiseListChangedEvents = false;
        this.Add(siteDatum);
        this.RaiseListChangedEvents = true;
        ((IOnParentSet)siteDatum).OnParentSet();        
      }

      return siteDatum;
    }

    //---------------------------------------------------------------------------------------
    public SiteDatum AddNewSiteDatum(SiteDatum copyFrom, bool raiseListChangedEvents = false)
    //---------------------------------------------------------------------------------------
    {
      SiteDatum siteDatum = SiteDatum.NewSiteDatum(this.Model, copyFrom);

      // The earlier setting is restored after the add. Passing true leaves notifications as they
      // already were, so ListChanged fires only if it was already on.
      bool raiseListChangedEventsCache = this.RaiseListChangedEvents;
      if (!raiseListChangedEvents) this.RaiseListChangedEvents = false;
      this.Add(siteDatum);
      this.RaiseListChangedEvents = raiseListChangedEventsCache;

      ((IOnParentSet)siteDatum).OnParentSet();
      return siteDatum;
    }

    //---------------------------------------------------------------------------------------
    internal void RemoveErased()
    //---------------------------------------------------------------------------------------
    {
      // Walking from the end means RemoveAt shifts only items already visited, so no item is
      // skipped.
      for (int i = Count - 1; 0 <= i; i -= 1)
      {
        SiteDatum existingSiteDatum = this[i];
        if (existingSiteDatum.IsErased)
          RemoveAt(i);
      }
    }

    //---------------------------------------------------------------------------------------
    public void CheckUniqueName(SiteDatum siteDatum)
    //---------------------------------------------------------------------------------------
    {
      bool sameName = false;
      List<string> hash = new List<string>();

      foreach (SiteDatum existingSiteDatum in this)
      {
        if (existingSiteDatum == siteDatum)
          continue;

        hash.Add(existingSiteDatum.Name);
        if (existingSiteDatum.Name == siteDatum.Name)
          sameName = true;
      }
      if (false == sameName)
        return;

      string newName = siteDatum.Name;
      // A name that already contains the prefix gets no second suffix and goes straight to
      // renumbering.
      if (false == newName.Contains(COPY_PREFIX))
        newName += COPY_PREFIX + "0";

      // The datum itself is left out of the hash list, so it is never compared with itself. The
      // result of GetNextNumber becomes the new name.
      siteDatum.Name = NumberGenerator.GetNextNumber(newName, hash);
    } // CheckUniqueName

    //---------------------------------------------------------------------------------------
    public void CheckUniqueNumber(SiteDatum siteDatum)
    //---------------------------------------------------------------------------------------
    {
      bool sameNumber = false;
      List<string> hash = new List<string>();

      foreach (SiteDatum existingSiteDatum in this)
      {
        if (existingSiteDatum == siteDatum)
          continue;

        hash.Add(existingSiteDatum.Number);
        if (existingSiteDatum.Number == siteDatum.Number)
          sameNumber = true;
      }
      if (false == sameNumber)
        return;

      string newNumber = siteDatum.Number;
      if (false == newNumber.Contains(COPY_PREFIX))
        newNumber += COPY_PREFIX + "0";

      siteDatum.Number = NumberGenerator.GetNextNumber(newNumber, hash);
    } // CheckUniqueNumber

    #endregion Methods

    #region Factory Methods

    //---------------------------------------------------------------------------------------
    internal static SiteDatums NewSiteDatums()
    //---------------------------------------------------------------------------------------
    {
      return DataPortal.CreateChild<SiteDatums>();
    }

    //---------------------------------------------------------------------------------------
    internal static SiteDatums GetSiteDatums(DalEf.SiteDatum[] siteDatums)
    //---------------------------------------------------------------------------------------
    {
      // The cast to object makes the array arrive as a single argument rather than being taken as
      // the params array, and CSLA routes it to Child_Fetch.
      return DataPortal.FetchChild<SiteDatums>((object)siteDatums);
    }

    public SiteDatums()
    { }

    #endregion Factory Methods

    #region IComponents Members

    //---------------------------------------------------------------------------------------
    public IComponent GetComponent(Guid id)
    //---------------------------------------------------------------------------------------
    {
      return GetSiteDatum(id);
    }

    //---------------------------------------------------------------------------------------
    IEnumerator<IComponent> IComponents.GetComponents()
    //---------------------------------------------------------------------------------------
    {
      // Yields every item, erased ones included.
      foreach (SiteDatum item in this)
      {
        yield return item;
      }
    }

    #endregion IComponents Members

    #region Data Access

    //---------------------------------------------------------------------------------------
    public void PurgeErased()
    //---------------------------------------------------------------------------------------
    {
      for (int i = Count - 1; 0 <= i; i -= 1)
      {
        SiteDatum existingSiteDatum = this[i];
        if (existingSiteDatum.IsErased)
          RemoveAt(i);
      }
    }

    //---------------------------------------------------------------------------------------
    private void Child_Fetch(DalEf.SiteDatum[] siteDatums)
    //---------------------------------------------------------------------------------------
    {
      // ListChanged stays silent for the whole load and is switched back on at the end.
      this.RaiseListChangedEvents = false;

      // The helper may return null. A using block over null disposes nothing, and each progress
      // call checks for null first.
      IProgressBar progressBar = ProgressBarHelper.NewProgressBarMaybe();
      using (progressBar)
      {
        if (null != progressBar)
        {
          string message = String.Format(StringsCtb.LoadingSiteDatums);
          progressBar.Start(message, 0, siteDatums.Length);
        }

        foreach (DalEf.SiteDatum sd in siteDatums)
        {   
          // Builds one SiteDatum per record in array order, and the meter advances once per record
          // toward the siteDatums.Length given to Start.
          SiteDatum siteDatum = SiteDatum.GetSiteDatum(sd);
          this.Add(siteDatum);
          if (null != progressBar) progressBar.MeterProgress();
        }
      }

      this.RaiseListChangedEvents = true;
    }

    #endregion Data Access
  }
}
