namespace JALBERIO.Core.Mobile.Framework.Contracts.Models
{
    /// <summary>
    /// The signed-in user's state; logged in exactly while a token is held.
    /// </summary>
    public class Session
    {
        public string Token { get; set; }

        public virtual bool IsLoggedIn => !string.IsNullOrEmpty(Token);
    }
}
