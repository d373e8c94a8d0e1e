/*
 * Carries an operator's own columns on top of the contact data from ContactInfoDto.
 * OperatorInfo.Child_Fetch copies these values into a read-only list entry.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// <see cref="OperatorInfo"/> data transfer object.
    /// </summary>
    [Serializable]
    public class OperatorInfoDto : ContactInfoDto
    {
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string Initials { get; set; }
        public string Certification { get; set; }
        public string Signature { get; set; }
        /// <summary>
        /// Starts as an empty array, which stays in place when OperatorList fetches without roles.
        /// </summary>
        public String[] Roles { get; set; } = new String[0];

        /// <summary>
        /// Builds a new placeholder entry on each get. Only FirstName is set to the localized
        /// current-operator text, IsOperator is true, every other text is empty and Roles keeps its
        /// empty default.
        /// </summary>
        public static OperatorInfoDto CurrentOperator =>
            new OperatorInfoDto
            {
                Category = string.Empty,
                Surname = string.Empty,
                FirstName = StringsCtb.CurrentOperator,
                Department = string.Empty,
                JobTitle = string.Empty,
                Folder = string.Empty,
                Tags = string.Empty,
                Notes = string.Empty,
                IsOperator = true,
                UserName = string.Empty,
                DisplayName = string.Empty,
                Initials = string.Empty,
                Certification = string.Empty,
                Signature = string.Empty
            };
    }
}
