/*
 * Contact details extended with a customer identifier string.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class Customer : Contact
    {
        public string CustomerID { get; set; }
    }
}
