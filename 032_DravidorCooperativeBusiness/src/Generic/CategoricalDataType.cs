using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The values a categorical property chooses from, each with its code (for a flags type,
    /// several may be chosen: the codes are bits).
    /// </summary>
    [Serializable]
    public class CategoricalDataType : ReadOnlyBaseHasId<CategoricalDataType>
    {
        public string Name { get; private set; }

        public bool IsFlags { get; private set; }

        private readonly List<KeyValuePair<long, string>> m_values = new List<KeyValuePair<long, string>>();

        public DisplayValueItems GetDisplayValueItems()
        {
            var items = new DisplayValueItems();
            foreach (var value in m_values)
                items.Add(value.Value, value.Key);
            return items;
        }

        /// <summary>
        /// The value of the code; for a flags type those of its bits, comma separated. Empty for
        /// an unknown code.
        /// </summary>
        public string ToValue(long code)
        {
            if (IsFlags)
                return string.Join(", ", m_values.Where(v => v.Key != 0 && (code & v.Key) == v.Key).Select(v => v.Value));
            return m_values.Where(v => v.Key == code).Select(v => v.Value).FirstOrDefault() ?? string.Empty;
        }

        public override string ToString()
        {
            return Name;
        }

        public static CategoricalDataType GetCategoricalDataType(Guid id)
        {
            return DataPortal.Fetch<CategoricalDataType>(id);
        }

        public CategoricalDataType()
        {
            Name = string.Empty;
        }

        private void DataPortal_Fetch(Guid id)
        {
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var data = context.CategoricalDataTypes.FirstOrDefault(c => c.Id == id);
                if (data == null)
                    throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.CategoricalDataType, id));
                Id = data.Id;
                Name = data.Name;
                IsFlags = data.IsFlags;
                foreach (var value in context.CategoricalDataTypeValues.Where(v => v.CategoricalDataTypeId == id).OrderBy(v => v.Code).ToArray())
                    m_values.Add(new KeyValuePair<long, string>(value.Code, value.Value));
            }
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.CategoricalDataType; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.CategoricalDataTypes; }
        }
    }
}
