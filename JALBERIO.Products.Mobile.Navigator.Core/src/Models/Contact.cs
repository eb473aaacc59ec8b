/*
 * Plain contact record holding postal address lines, city, state, zip and country, a person's name
 * parts, phone and email. Consumer and Customer extend it with their own identifier.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class Contact
    {
        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string City { get; set; }

        public string Country { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleInitial { get; set; }

        public string PhoneNumber { get; set; }

        public string Email { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }
    }
}
