namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Settings
{
	/// <summary>
	/// Authentication model.
	/// </summary>
	public class AuthenticationModel
	{
		/// <summary>
		/// Gets or sets the username.
		/// </summary>
		/// <value>The username.</value>
		public string Username { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		public string Password { get; set; }

		/// <summary>
		/// Gets or sets the token.
		/// </summary>
		/// <value>The token.</value>
		public string Token { get; set; }
	}
}
