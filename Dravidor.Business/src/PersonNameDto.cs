using System;

namespace Dravidor.Business
{
    /// <summary>
    /// DTO with Id, Title, FirstName, Surname, Suffix.
    /// </summary>
    [Serializable] // For JS.
    public class PersonNameDto : IdDto, ISetPersonName
    {
        public string Title { get; set; } = string.Empty;
        public string Surname { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string Suffix { get; set; } = string.Empty;
    }
}
