using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	/// <summary>
	/// Initializes the app services asynchronously.
	/// </summary>
	public interface IInitializerService
	{
		/// <summary>
		/// Initializes the services.
		/// </summary>
		/// <returns>The services.</returns>
		Task InitializeServices();
	}
}
