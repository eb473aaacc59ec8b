using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	/// <summary>
	/// Bundles the shared services handed to every view model.
	/// </summary>
	public interface IBaseViewModelArgs
	{
		/// <summary>
		/// Gets the Navigator for navigation functionality wrapper
		/// </summary>
		/// <value>The navigator.</value>
		INavigator Navigator { get; }

		/// <summary>
		/// Gets the logger for logging functionality wrapper
		/// </summary>
		/// <value>The logger.</value>
		ILogger Logger { get; }

		/// <summary>
		///  Gets the analytics wrapper
		/// </summary>
		/// <value>The analytics.</value>
		IAppAnalytics Analytics { get; }


		/// <summary>
		/// Gets the current session.
		/// </summary>
		/// <value>The current session.</value>
		Session CurrentSession { get; }

		/// <summary>
		/// gets the connectivity helper
		/// </summary>
		/// <value>The connectivity helper.</value>
		IConnectivityHelper ConnectivityHelper { get; }

		/// <summary>
		/// Gets the display message service.
		/// </summary>
		/// <value>The display message service.</value>
		IDisplayMessageService DisplayMessageService { get; }
	}
}
