/*
 * Message with a string key constant and a login-state change flag.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Messages
{
    public class LoginMessage
    {
        public const string LOGIN_MESSAGE = "LOGIN MESSAGE";

        public bool LoggedInStateChange { get; set; }
    }
}
