/*
 * Immutable description and e-mail pair; DescriptionAndEmail joins the two with one space.
 */
namespace RalnoVel.TelriRex.Business
{
    class EmailAddressData
    {
        public string Description { get; private set; }
        public string Email { get; private set; }

        public string DescriptionAndEmail { get { return Description + " " + Email; } }

        public EmailAddressData(string description, string email)
        {
            Description = description;
            Email = email;
        }
    }
}
