using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The category tree offered for one kind of object (companies, drawings, emails, ...): its
    /// paths one a line, as the Taxonomy row of the type keeps them; the lists of used values
    /// (CompanyUsedStringValues, DrawingUsedStringValues, ...) read it from there. A type without
    /// a row has an empty tree, and its row is written on the first save.
    /// </summary>
    [Serializable]
    public class Taxonomy : CtBusinessBase<Taxonomy>, IHasTaxonomy
    {
        private TaxonomyType m_type;
        private string m_value = string.Empty;
        private DateTime m_lastChanged;
        private bool m_isStored;

        public Taxonomy() { }

        public static Taxonomy GetTaxonomy(TaxonomyType type)
        {
            return DataPortal.Fetch<Taxonomy>(type);
        }

        public static async Task<Taxonomy> GetTaxonomyAsync(TaxonomyType type)
        {
            return await DataPortal.FetchAsync<Taxonomy>(type);
        }

        public static readonly PropertyInfo<TaxonomyType> TypeProperty = RP<TaxonomyType>(p => p.Type, StringsBiz.Type);
        public TaxonomyType Type
        {
            get { return GetProperty(TypeProperty, m_type); }
        }

        /// <summary>The name of the tree, e.g. "Company taxonomy" (also the name it is saved to a file as).</summary>
        public string Name
        {
            get { return m_type + " " + StringsBiz.Taxonomy.ToLower(); }
        }

        public static readonly PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsBiz.Taxonomy);
        public string Value
        {
            get { return GetProperty(ValueProperty, m_value); }
            set { SetProperty(ValueProperty, ref m_value, value); }
        }

        string IHasTaxonomy.Taxonomy
        {
            get { return Value; }
            set { Value = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        protected override string FriendlyNameSingular => StringsBiz.Taxonomy;
        protected override string FriendlyNamePlural => StringsBiz.Taxonomy;

        #region Data Access

        private void DataPortal_Fetch(TaxonomyType type)
        {
            m_type = type;
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                int value = (int)type;
                var data = manager.DbContext.Taxonomies.SingleOrDefault(t => t.Type == value);
                m_isStored = data != null;
                if (data == null) return;
                m_value = data.Value;
                m_lastChanged = data.LastChanged;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = manager.DbContext;
                var data = new DalEf.Taxonomy { Type = (int)m_type, Value = m_value = m_value.Trim() };
                if (m_isStored)
                {
                    data.LastChanged = m_lastChanged;
                    ctx.AttachAsModified(data);
                }
                else
                    ctx.Taxonomies.Add(data);
                ctx.SaveChanges();
                m_lastChanged = data.LastChanged;
                m_isStored = true;
            }
        }

        #endregion
    }
}
