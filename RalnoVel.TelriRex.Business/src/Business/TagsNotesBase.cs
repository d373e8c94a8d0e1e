/*
 * Abstract CSLA business object that holds an id, a tags string, notes text and a last-changed
 * time. Tags can also be read as a TagsValueItem, which is converted on demand and kept in step
 * when Tags is set. Derived types fill the fields through Create or Fetch. OnObjectSaved copies
 * the state of another saved copy of the same record and marks this object clean.
 */
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Dravidor.Data.Ef;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public abstract class TagsNotesBase<T> : CtBusinessBase<T>, ITagsNotes
    where T : TagsNotesBase<T>
  {
    protected Guid m_id;
    protected DateTime m_lastChanged;

    public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
    [DataObjectField(true, true)]
    public Guid Id { get { return GetProperty(IdProperty, m_id); } }

    public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
    [NotNull]
    public string Tags
    {
      get
      {
        return GetProperty(TagsProperty, m_tags);
      }
      set
      {
        // Leaves before SetProperty when the text is unchanged, so the cached TagsValueItem is not
        // rebuilt.
        if (m_tags == value) return;
        SetProperty(TagsProperty, ref m_tags, value);
        // Refreshes the cached item only if it has already been built; otherwise the getter
        // converts m_tags on first read.
        if (m_tagsValueItem != null)
        {
          m_tagsValueItem = (TagsValueItem)m_tags;
          OnPropertyChanged(TagsValueItemProperty);
        }
      }
    }

    protected string m_tags = string.Empty;

    private TagsValueItem m_tagsValueItem = null;
    public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
    public TagsValueItem TagsValueItem
    {
      get
      {
        // Converts m_tags on first read and reuses the result until Tags is set again.
        if (m_tagsValueItem == null)
          m_tagsValueItem = (TagsValueItem)m_tags;
        return m_tagsValueItem;
      }
    }

    public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
    [NotNull]
    public string Notes
    {
      get
      {
        return GetProperty(NotesProperty, m_notes);
      }
      set
      {
        SetProperty(NotesProperty, ref m_notes, value);
      }
    }

    protected string m_notes = string.Empty;

    public virtual void OnObjectSaved(T instance)
    {
      // Skips null, this object itself and copies with another id, so only a different instance of
      // the same record is merged.
      if (instance == null) return;
      if (instance == this) return;
      if (instance.Id != m_id) return;
      m_tags = instance.m_tags;
      m_notes = instance.m_notes;
      m_lastChanged = instance.m_lastChanged;
      MarkClean();
    }
    void ITagsNotes.OnObjectSaved(ITagsNotes tagsNotes)
    {
      // The cast yields null for other ITagsNotes types, which are then ignored.
      T instance = tagsNotes as T;
      if (instance == null) return;
      OnObjectSaved(instance);
    }

    public override string ToString()
    {
      return m_notes;
    }
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
    }

    protected void Create(Guid id)
    {
      m_id = id;
      // Rules are checked once the id is set; Fetch loads stored values without checking them.
      BusinessRules.CheckRules();
    }
    protected void Fetch(Guid id, string tags, string notes, DateTime lastChanged)
    {
      m_id = id;
      m_tags = tags;
      m_notes = notes;
      m_lastChanged = lastChanged;
    }

    protected override string FriendlyNameSingular
    {
      get { return StringsCtb.TagsPlusNotes; }
    }
    protected override string FriendlyNamePlural
    {
      get { return StringsCtb.TagsPlusNotes; }
    }
  }
}
