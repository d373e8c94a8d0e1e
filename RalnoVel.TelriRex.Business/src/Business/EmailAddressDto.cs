/*
 * Plain pair of description and email. DescriptionAndEmail joins them with one space, so a null
 * Description gives the email preceded by a space.
 */
namespace RalnoVel.TelriRex.Business
{
    public class EmailAddressDto
    {
        public string Description { get; set; }
        public string Email { get; set; }
        public string DescriptionAndEmail
        {
            get { return Description + " " + Email; }
        }
        public EmailAddressDto(string description, string email)
        {
            Description = description;
            Email = email;
        }
    }
}
