/*
 * Provides the read-only list of document property types, sorted by display name, with a static
 * cache of the unfiltered list and lookups by type. GetList and GetListAsync send a Criteria
 * through the data portal to DataPortal_Fetch. That method reads the property type rows, marks
 * each one as used or not in any document class, applies the tab and exclusion filters, and
 * creates one DocumentPropertyTypeInfo per kept row. Enum values can also be added from defaults.
 * After the stored types change, InvalidateCache must be called, or cached callers keep receiving
 * the old list.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyTypeList : SelectableReadOnlyListBase<DocumentPropertyTypeList, DocumentPropertyTypeInfo>
    {

        #region Business Methods

        /// <summary>
        /// This is a shared cache of the list fetched with tab None and no exclusions. It stays
        /// until InvalidateCache clears it, and filtered lists from GetList are never stored in it.
        /// </summary>
        static DocumentPropertyTypeList s_instance;

        public static DocumentPropertyTypeList GetCachedList()
        {
            // The first call performs a database fetch, and later calls return the same instance
            // without reading again.
            if (s_instance == null)
                s_instance = GetList(DocumentPropertyTab.None);

            return s_instance;
        }

        public static async Task<DocumentPropertyTypeList> GetCachedListAsync()
        {
            if (s_instance == null)
                s_instance = await GetListAsync(DocumentPropertyTab.None);

            return s_instance;
        }

        /// <summary>
        /// Returns null in two cases: when the type has no entry in the cached list, or when
        /// loading or searching throws. A thrown exception is passed to Dump and not rethrown.
        /// </summary>
        public static DocumentPropertyTypeInfo TryGetDocumentPropertyTypeInfo(DocumentPropertyTypeEnum type)
        {
            try
            {
                if (s_instance == null)
                    GetCachedList();

                return s_instance.GetDocumentPropertyTypeInfo(type);
            }
            catch (Exception exception)
            {
                exception.Dump();
            }
            return null;
        }

        /// <summary>
        /// If the lookup returns an item, its DisplayName is returned. If the lookup gives null,
        /// the text from the enum's GetFriendlyName is used instead.
        /// </summary>
        public static string TryGetDisplayName(DocumentPropertyTypeEnum type)
        {
            DocumentPropertyTypeInfo documentPropertyTypeInfo = TryGetDocumentPropertyTypeInfo(type);

            if (documentPropertyTypeInfo != null)
                return documentPropertyTypeInfo.DisplayName;
            else
                return type.GetFriendlyName();
        }

        public static void InvalidateCache()
        {
            s_instance = null;
        }

        /// <summary>
        /// A linear scan that returns the first item with a matching Type, or null when none
        /// matches.
        /// </summary>
        public DocumentPropertyTypeInfo GetDocumentPropertyTypeInfo(DocumentPropertyTypeEnum type)
        {
            foreach (DocumentPropertyTypeInfo documentPropertyTypeInfo in this)
            {
                if (documentPropertyTypeInfo.Type == type)
                    return documentPropertyTypeInfo;
            }
            return null;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// The criteria sent through the data portal: the tab to restrict to, where None means all
        /// tabs, and the types to leave out.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public DocumentPropertyTab Tab
            {
                get { return ReadProperty(TabProperty); }
                private set { LoadProperty(TabProperty, value); }
            }

            public DocumentPropertyTypeEnum[] TypesToExclude
            {
                get { return ReadProperty(TypesToExcludeProperty); }
                private set { LoadProperty(TypesToExcludeProperty, value); }
            }


            public Criteria(DocumentPropertyTab tab, DocumentPropertyTypeEnum[] typesToExclude)
            {
                // A null exclusion list becomes an empty array, so the fetch can enumerate
                // TypesToExclude without a null check.
                if (typesToExclude == null)
                    typesToExclude = new DocumentPropertyTypeEnum[0];


                Tab = tab;
                TypesToExclude = typesToExclude;
            }

            public static readonly PropertyInfo<DocumentPropertyTab> TabProperty = RegisterProperty<DocumentPropertyTab>(p => p.Tab);
            public static readonly PropertyInfo<DocumentPropertyTypeEnum[]> TypesToExcludeProperty = RegisterProperty<DocumentPropertyTypeEnum[]>(p => p.TypesToExclude);
        }


        /// <summary>
        /// Reads from the database on every call and does not use the static cache.
        /// </summary>
        public static DocumentPropertyTypeList GetList(DocumentPropertyTab tab, DocumentPropertyTypeEnum[] typesToExclude = null)
        {
            var criteria = new Criteria(tab, typesToExclude);
            return DataPortal.Fetch<DocumentPropertyTypeList>(criteria);
        }

        public static async Task<DocumentPropertyTypeList> GetListAsync(DocumentPropertyTab tab, DocumentPropertyTypeEnum[] typesToExclude = null)
        {
            var criteria = new Criteria(tab, typesToExclude);
            return await DataPortal.FetchAsync<DocumentPropertyTypeList>(criteria);
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events are off while the list fills and are switched back on at the
            // end. IsReadOnly is lifted only for the AddRange below.
            this.RaiseListChangedEvents = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                this.IsReadOnly = false;

                // The projection leaves IsUsedInAnyDocumentClass unset. The loop fills it for each
                // row from the document class properties.
                IQueryable<DocumentPropertyTypeInfoDto> query = from t in ctx.DocumentPropertyTypes
                                                              select new DocumentPropertyTypeInfoDto
                                                              {
                                                                  Type = (DocumentPropertyTypeEnum)t.Type,

                                                                  DisplayName = t.DisplayName,
                                                                  OptionEnum = t.OptionEnum,
                                                                  OptionText = t.OptionText,
                                                                  IsEnabled = t.IsEnabled,
 
                                                              };

                var documentClassPropertyTypes = from edc in ctx.DocumentClassProperties
                                               select (DocumentPropertyTypeEnum)edc.Type;

                // Distinct is required because ToDictionary throws on duplicate keys, which would
                // happen if two document class properties share a type. The dictionary is used
                // only as a set for ContainsKey.
                var documentClassPropertyTypesDic = documentClassPropertyTypes.Distinct().ToDictionary(p => p, p => p);

                List<DocumentPropertyTypeInfo> list = new List<DocumentPropertyTypeInfo>();

                var tabType = criteria.Tab;

                Dictionary<DocumentPropertyTypeEnum, DocumentPropertyTypeEnum> typesToExcludeDic = new Dictionary<DocumentPropertyTypeEnum, DocumentPropertyTypeEnum>();

                if (criteria != null)
                {
                    foreach (DocumentPropertyTypeEnum type in criteria.TypesToExclude)
                        typesToExcludeDic[type] = type;
                }

                foreach (DocumentPropertyTypeInfoDto documentPropertyTypeInfoDto in query)
                {

                    // With tab None every type passes. Otherwise only matching types are kept; for
                    // example, for the Operator tab, only types whose GetTab returns Operator.
                    if (tabType != DocumentPropertyTab.None)
                    {
                        if (documentPropertyTypeInfoDto.Type.GetTab() != tabType)
                            continue;
                    }

                    // The dictionary holds both the caller's exclusions and each type already
                    // added. A second row with the same Type is therefore skipped, and only the
                    // first one is kept.
                    if (typesToExcludeDic.ContainsKey(documentPropertyTypeInfoDto.Type))
                        continue;

                    documentPropertyTypeInfoDto.IsUsedInAnyDocumentClass = documentClassPropertyTypesDic.ContainsKey(documentPropertyTypeInfoDto.Type);

                    DocumentPropertyTypeInfo documentPropertyTypeInfo = DataPortal.FetchChild<DocumentPropertyTypeInfo>(documentPropertyTypeInfoDto);
                    list.Add(documentPropertyTypeInfo);
                    // Recording the added type here keeps the enum fallback below from adding a
                    // second entry for it.
                    typesToExcludeDic[documentPropertyTypeInfoDto.Type] = documentPropertyTypeInfoDto.Type;
                }

                // This fallback builds entries from the enum itself. It skips none and deprecated
                // values and applies the same tab and exclusion filters used for the database
                // rows.
                if (Count == 0)
                {
                    foreach (DocumentPropertyTypeEnum documentPropertyType in Enum.GetValues(typeof(DocumentPropertyTypeEnum)))
                    {
                        if (documentPropertyType.IsNoneOrDeprecated())
                            continue;

                        if (tabType != DocumentPropertyTab.None)
                        {
                            if (documentPropertyType.GetTab() != tabType)
                                continue;
                        }

                        if (typesToExcludeDic.ContainsKey(documentPropertyType))
                            continue;

                        // These are the defaults for a type without a row: display name from
                        // GetFieldName and enabled state from IsEnabledByDefault. OptionEnum stays
                        // 0, so a text type is not a drop-down and a numeric type gets the format
                        // for NumericFormatEnum value 0.
                        DocumentPropertyTypeInfoDto documentPropertyTypeInfoDto = new DocumentPropertyTypeInfoDto()
                        {
                            Type = documentPropertyType,
                            
                            DisplayName = documentPropertyType.GetFieldName(),
                            OptionText = string.Empty,
                            IsEnabled = documentPropertyType.IsEnabledByDefault(),
                            IsUsedInAnyDocumentClass = false,

                        };

                        DocumentPropertyTypeInfo documentPropertyTypeInfo = DataPortal.FetchChild<DocumentPropertyTypeInfo>(documentPropertyTypeInfoDto);
                        list.Add(documentPropertyTypeInfo);
                    }
                }

                // Sorting runs on the combined entries before a single AddRange. At this point
                // each DisplayName already includes Child_Fetch's fallback to the friendly name.
                IOrderedEnumerable<DocumentPropertyTypeInfo> alignment = list.OrderBy(t => t.DisplayName);
                this.AddRange(alignment);

                this.IsReadOnly = true;

            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
