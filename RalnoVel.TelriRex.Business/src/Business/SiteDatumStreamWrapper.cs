/*
 * Wraps a SiteDatum for streaming. On write, it emits the datum's Id and then the datum as a
 * nested child. On read, it is built from a model and a create option: it keeps the Id field, then
 * GetChild finds the target datum in the model's SiteDatums or adds a new one. Finally
 * EndReadValues gives stream copies fresh ids. The Id field must be loaded before GetChild runs,
 * or the lookup uses an empty id.
 */
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Provides an ~extra SiteDatum object just for purposes of stream processing.
    /// Wraps the actual SiteDatum object
    /// </summary>
    public class SiteDatumStreamWrapper : IStreamable
    {
        private enum FieldId
        {
            Id = 1,
            SiteDatum = 100
        }

        private Guid m_id;

        public Guid Id
        {
            get
            {
                // Prefers the wrapped datum's current Id, falling back to the id read from the
                // stream before any datum is attached.
                return m_siteDatum != null ? m_siteDatum.Id : m_id;
            }
        }

        private SiteDatum m_siteDatum;
        
        public SiteDatum SiteDatum
        {
            get
            {
                return m_siteDatum;
            }
            set
            {
                m_siteDatum = value;
            }
        }

        private Model m_model;
        private SiteDatumCreateOptions m_options;

        public static SiteDatumStreamWrapper NewSiteDatumStreamWrapper(SiteDatum siteDatum)
        {
            return new SiteDatumStreamWrapper(siteDatum);
        }

        public static SiteDatumStreamWrapper NewSiteDatumStreamWrapper(Model model, SiteDatumCreateOptions options)
        {
            return new SiteDatumStreamWrapper(model, options);
        }
       
        private SiteDatumStreamWrapper(SiteDatum siteDatum)
        {
            m_id = siteDatum.Id;
            m_siteDatum = siteDatum;
            m_model = siteDatum.Model;
        }
        
        private SiteDatumStreamWrapper(Model model, SiteDatumCreateOptions options)
        {
            m_model = model;
            m_options = options;
        }


        public void WriteFields(IStreamWriter writer)
        {
            writer.WriteField((int)FieldId.Id, m_siteDatum.Id);
            writer.WriteChild((int)FieldId.SiteDatum, m_siteDatum);  
        }

        public object BeginReadValues()
        {
            return null;
        }

        public void LoadField(object readController, int fieldId, object value)
        {
            switch ((FieldId)fieldId)
            {
                case FieldId.Id: m_id = (Guid)value; break; 
            }
        }

        public void EndReadValues(object readController)
        {
            if (m_options.IsNewCopyFromStream())
            {
                // Depends on GetChild having set m_siteDatum. A stream copy then gets a new Id and
                // parent ids from its model, so it does not share the source datum's Id.
                m_siteDatum.GenerateNewIds();
            }
        }

        public IStreamable GetChild(object readController, int childId)
        {
            switch (childId)
            {
                case (int)FieldId.SiteDatum:
                    {
                        var sitedatums = m_model.SiteDatums;
                        // Only None reuses a datum whose Id matches the streamed id. Any copy
                        // option, or an id with no match, adds a new datum created with m_options.
                        var siteDatum = m_options == SiteDatumCreateOptions.None ? sitedatums.GetSiteDatum(m_id) : null;
                        if (siteDatum == null)
                            siteDatum = sitedatums.AddNewSiteDatum(m_options);
                        SiteDatum = siteDatum;
                        return siteDatum;
                    }
                default: return null;
            }
        }

        void IStreamable.MarkDirty()
        {
        }

    }
}
