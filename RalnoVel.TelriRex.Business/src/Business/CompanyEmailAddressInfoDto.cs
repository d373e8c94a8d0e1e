/*
 * Carries the flat values for one company email address into CompanyEmailAddressInfo.Child_Fetch.
 */
using Dravidor.Business;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CompanyEmailAddressInfoDto
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Each read builds a new placeholder. Id and CompanyId stay Guid.Empty, the name and email
        /// are empty strings, and Description holds the not-used text.
        /// </summary>
        public static CompanyEmailAddressInfoDto None
        {
            get
            {
                var item = new CompanyEmailAddressInfoDto
                {
                    CompanyName = string.Empty,
                    Description = StringsBiz.NotUsedBrackets,
                    Email = string.Empty
                };

                return item;
            }
        }
    }
}
