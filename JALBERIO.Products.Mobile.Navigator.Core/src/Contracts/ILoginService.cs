namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	using System.Threading.Tasks;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;

	/// <summary>
	/// Login service.
	/// </summary>
	public interface ILoginService
	{
		/// <summary>
		/// Login the specified username and password.
		/// </summary>
		/// <returns>The items async.</returns>
		/// <param name="username">Username.</param>
		/// <param name="password">Password.</param>
		Task<string> Login(string username, string password);
	}
}
