/*
 * Gives a localised display name by passing StringsBiz's resource manager and the chosen enum
 * member's name, as the resource key, to the base attribute.
 */
namespace Dravidor.Business
{
    /// <summary>
    /// A display name from StringsBiz.
    /// </summary>
    public class DisplayBizAttribute : LocalisedDisplayNameAttribute
    {
        /// <summary>
        /// The member name is the StringsBiz resource name.
        /// </summary>
        public enum ResourceName
        {
            Category,
            CategoryDisplayName,
            Company,
            DataType,
            Description,
            Enabled,
            FileName,
            FilePath,
            FirstName,
            LastChanged,
            ListValues,
            Name,
            Number,
            NumericFormat,
            Required,
            Selected,
            SortOrder,
            Surname,
            Type,
            UserName,
        }

        /// <summary>
        /// resource.ToString() yields the member's name, e.g. ResourceName.FirstName gives
        /// "FirstName", so renaming a member changes which resource is looked up.
        /// </summary>
        public DisplayBizAttribute(ResourceName resource)
            : base(StringsBiz.ResourceManager, resource.ToString())
        {
        }
    }
}
