using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only summary of a project template, as listed by ProjectTemplateList.
    /// </summary>
    [Serializable]
    public class ProjectTemplateInfo : CoreReadOnlyBase<ProjectTemplateInfo>, IHasId
    {
        public Guid Id { get; private set; }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name { get; private set; }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        public string Description { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The "(none)" entry offered ahead of the templates; its Id is Guid.Empty.
        /// </summary>
        internal static ProjectTemplateInfo NewProjectTemplateInfoNone()
        {
            return new ProjectTemplateInfo { Id = Guid.Empty, Name = StringsBiz.NoneBrackets, Description = string.Empty };
        }

        /// <summary>
        /// Refreshes this row from a saved template with the same id.
        /// </summary>
        public void OnProjectTemplateSaved(ProjectTemplate projectTemplate)
        {
            if (projectTemplate.Id != Id) return;
            Name = projectTemplate.Name;
            Description = projectTemplate.Description;
        }

        private void Child_Fetch(ProjectTemplateInfoDto dto)
        {
            Id = dto.Id;
            Name = dto.Name ?? string.Empty;
            Description = dto.Description ?? string.Empty;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.ProjectTemplate; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.ProjectTemplates; }
        }
    }

    /// <summary>One project template row as read for the list.</summary>
    [Serializable]
    public class ProjectTemplateInfoDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
