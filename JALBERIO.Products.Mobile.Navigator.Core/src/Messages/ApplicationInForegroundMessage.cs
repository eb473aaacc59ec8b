/*
 * Defines a message class with no data, so only its type carries meaning.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Messages
{
    public class ApplicationInForegroundMessage
    {
        public ApplicationInForegroundMessage()
        {
        }
    }
}
