/*
 * Wraps a single tags string as a CSLA child object, created empty or fetched from a given string,
 * and exposes a converted view of it as TagsValueItem. TagsValueItem has no storage of its own: it
 * casts the current Tags on every read. OnPropertyChanged also raises a change for TagsValueItem
 * whenever Tags changes, so anything bound to it refreshes. Child_Insert and Child_Update do
 * nothing, so saving this child writes nothing by itself.
 */
using Dravidor.Business;
using System;
using Csla;
using Csla.Core;

namespace Dravidor.Business.Csla
{
    [Serializable]
    public class TagsEditor : BusinessBaseMgd<TagsEditor>, IHasTags
    {
        #region Tags

        public static readonly PropertyInfo<string> TagsProperty = RegisterProperty<string>(p => p.Tags, StringsBiz.Tags);
        public string Tags
        {
            get { return GetProperty(TagsProperty); }
            set { SetProperty(TagsProperty, value); }
        }

        public void TrimTags()
        {
            using (BypassPropertyChecks)
            {
                // Inside BypassPropertyChecks the assignment skips authorization and rule checks,
                // so the trimmed value is not validated here.
                Tags = Tags.Trim();
            }
        }
        #endregion

        #region TagsValueItem

        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RegisterProperty<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
        public TagsValueItem TagsValueItem
        {
            get { return (TagsValueItem)Tags; }
        }
        #endregion

        #region Overrides

        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            base.OnPropertyChanged(propertyInfo);
            if (propertyInfo == TagsProperty)
                OnPropertyChanged(TagsValueItemProperty);
        }
        public override string ToString()
        {
            using (BypassPropertyChecks)
            {
                return Tags;
            }
        }

        #endregion

        public static TagsEditor NewTagsEditor()
        {
            return DataPortal.CreateChild<TagsEditor>();
        }

        public static TagsEditor GetTagsEditor(string tags)
        {
            return DataPortal.FetchChild<TagsEditor>(tags);
        }

        #region Synchronous

        protected override void Child_Create()
        {
            // Starts with an empty string, so a newly created editor does not hold null tags.
            using (BypassPropertyChecks)
                Tags = String.Empty;

            base.Child_Create();
        }

        private void Child_Fetch(string tags)
        {
            using (BypassPropertyChecks)
                Tags = tags;
        }

        private void Child_Insert()
        { }

        private void Child_Update()
        { }

        #endregion


        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Tags; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Tags; }
        }
    }
}
