/*
 * Message class with only a parameterless constructor and no data.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Messages
{
    public class LoginStateChanged
    {
        public LoginStateChanged()
        {
        }
    }
}
