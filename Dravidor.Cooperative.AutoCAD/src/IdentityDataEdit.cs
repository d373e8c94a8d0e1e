/*
 * A CSLA editable object that keeps four ids as strings and checks each one with a rule that it
 * parses as a Guid. The factory packs the Guids into a private criteria object and calls
 * DataPortal.Create. That call runs DataPortal_Create locally, which stores each Guid as text and
 * then runs all rules so the object's validity is known. The GetXxxId methods turn the stored text
 * back into a Guid.
 */
using System;
using Csla;
using Csla.Rules;
using Csla.Serialization;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.AutoCAD
{
    [Serializable]
    public class IdentityDataEdit : CoreBusinessBase<IdentityDataEdit>
    {
        #region Business Methods

        private String m_projectId;
        private String m_jobId;
        private String m_modelId;
        private String m_drawingId;

        /// <summary>
        /// Maintains metadata about <see cref="ProjectId"/>.
        /// </summary>
        public static readonly PropertyInfo<String> ProjectIdProperty = RP<String>(p => p.ProjectId, StringsScb.ProjectId);
        public String ProjectId
        {
            get { return GetProperty<String>(ProjectIdProperty, m_projectId); }
            set { SetProperty<String>(ProjectIdProperty, ref m_projectId, value); }
        }
        /// <summary>
        /// This reads the backing field and passes it to the Guid constructor, which throws on null
        /// or badly formatted text, so call it only when the object has no broken rules. The other
        /// three Get methods work the same way.
        /// </summary>
        public Guid GetProjectId() { return new Guid(m_projectId); }

        /// <summary>
        /// Maintains metadata about <see cref="JobId"/>.
        /// </summary>
        public static readonly PropertyInfo<String> JobIdProperty = RP<String>(p => p.JobId, StringsScb.JobId);
        public String JobId
        {
            get { return GetProperty<String>(JobIdProperty, m_jobId); }
            set { SetProperty<String>(JobIdProperty, ref m_jobId, value); }
        }
        public Guid GetJobId() { return new Guid(m_jobId); }

        /// <summary>
        /// Maintains metadata about <see cref="ModelId"/>.
        /// </summary>
        public static readonly PropertyInfo<String> ModelIdProperty = RP<String>(p => p.ModelId, StringsScb.ModelId);
        public String ModelId
        {
            get { return GetProperty<String>(ModelIdProperty, m_modelId); }
            set { SetProperty<String>(ModelIdProperty, ref m_modelId, value); }
        }
        public Guid GetModelId() { return new Guid(m_modelId); }

        /// <summary>
        /// Maintains metadata about <see cref="DrawingId"/>.
        /// </summary>
        public static readonly PropertyInfo<String> DrawingIdProperty = RP<String>(p => p.DrawingId, StringsScb.DrawingId);
        public String DrawingId
        {
            get { return GetProperty<String>(DrawingIdProperty, m_drawingId); }
            set { SetProperty<String>(DrawingIdProperty, ref m_drawingId, value); }
        }
        public Guid GetDrawingId() { return new Guid(m_drawingId); }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Each rule is tied to one id property, so a failure is reported against that property
            // alone.
            BusinessRules.AddRule(new ValidateProjectIdRule { PrimaryProperty = ProjectIdProperty } );
            BusinessRules.AddRule(new ValidateJobIdRule { PrimaryProperty = JobIdProperty } );
            BusinessRules.AddRule(new ValidateModelIdRule { PrimaryProperty = ModelIdProperty } );
            BusinessRules.AddRule(new ValidateDrawingIdRule { PrimaryProperty = DrawingIdProperty } );
        }

        /// <summary>
        /// A nested class, so it can read the private backing field directly. The other three rules
        /// follow the same pattern, each on its own field.
        /// </summary>
        private class ValidateProjectIdRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                IdentityDataEdit target = (IdentityDataEdit)context.Target;
                String message = ValidateId(target.m_projectId);
                // A null message means the text parsed, and no result is added.
                if (message != null) context.AddErrorResult(message);
            }
        }
        private class ValidateJobIdRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                IdentityDataEdit target = (IdentityDataEdit)context.Target;
                String message = ValidateId(target.m_jobId);
                if (message != null) context.AddErrorResult(message);
            }
        }
        private class ValidateModelIdRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                IdentityDataEdit target = (IdentityDataEdit)context.Target;
                String message = ValidateId(target.m_modelId);
                if (message != null) context.AddErrorResult(message);
            }
        }
        private class ValidateDrawingIdRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                IdentityDataEdit target = (IdentityDataEdit)context.Target;
                String message = ValidateId(target.m_drawingId);
                if (message != null) context.AddErrorResult(message);
            }
        }

        /// <summary>
        /// The Guid constructor's exception text becomes the broken-rule message. For example, null
        /// raises ArgumentNullException and "abc" raises FormatException, so an id that was never
        /// set, or is malformed, breaks its rule. Guid.Empty's text
        /// "00000000-0000-0000-0000-000000000000" parses, so it passes.
        /// </summary>
        private static String ValidateId(String value)
        {
            try
            {
                new Guid(value);
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        #endregion

        #region Factory Methods

        public static IdentityDataEdit GetIdentityDataEdit(Guid projectId, Guid jobId, Guid modelId, Guid drawingId)
        {
            IdentityDataEdit.Criteria criteria = new IdentityDataEdit.Criteria(projectId, jobId, modelId, drawingId);
            // The Guids travel to DataPortal_Create inside a serializable criteria object rather
            // than as separate arguments.
            return Csla.DataPortal.Create<IdentityDataEdit>(criteria);
        }
        public IdentityDataEdit()
        { }

        /// <summary>
        /// RunLocal keeps this create on the client instead of sending it through a remote data
        /// portal.
        /// </summary>
        [Csla.RunLocal]
        private void DataPortal_Create(IdentityDataEdit.Criteria criteria)
        {
            // Guid.ToString() gives the hyphenated 36-character form, which new Guid parses back.
            // The fields are assigned directly, bypassing SetProperty, so no rules run here.
            m_projectId = criteria.ProjectId.ToString();
            m_jobId = criteria.JobId.ToString();
            m_modelId = criteria.ModelId.ToString();
            m_drawingId = criteria.DrawingId.ToString();

            // Finish up
            BusinessRules.CheckRules();
        }
        [Serializable]
        private class Criteria : CriteriaBase<IdentityDataEdit.Criteria>
        {
            public Guid ProjectId { get; set; }
            public Guid JobId { get; set; }
            public Guid ModelId { get; set; }
            public Guid DrawingId { get; set; }
            public Criteria(Guid projectId, Guid jobId, Guid modelId, Guid drawingId)
            {
                ProjectId = projectId;
                JobId = jobId;
                ModelId = modelId;
                DrawingId = drawingId;
            }
        }
        #endregion

        #region Framework Text Overrides
        protected override String FriendlyNameSingular { get { return StringsSca.IdentityData; } }
        /// <summary>
        /// The same text is used for the singular and plural names.
        /// </summary>
        protected override String FriendlyNamePlural { get { return StringsSca.IdentityData; } }
        #endregion
    }

}
