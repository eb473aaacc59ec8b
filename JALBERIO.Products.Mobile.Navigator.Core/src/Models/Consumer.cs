/*
 * Contact details extended with a consumer identifier string.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class Consumer:Contact
    {
        public string ConsumerID { get; set; }
    }
}
