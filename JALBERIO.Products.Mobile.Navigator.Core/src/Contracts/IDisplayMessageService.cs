using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	/// <summary>
	/// Handle the interface of the IDisplayMessageService
	/// </summary>
	public interface IDisplayMessageService
	{
		/// <summary>
		/// Shows the alert message.
		/// </summary>
		/// <returns>The alert message.</returns>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		Task ShowAlertMessage(string title, string message);

		/// <summary>
		/// Shows the toast error message.
		/// </summary>
		/// <returns>The toast error message.</returns>
		/// <param name="message">Message.</param>
		Task ShowToastErrorMessage(string message);

		/// <summary>
		/// Shows the action sheet.
		/// </summary>
		/// <returns>The action sheet.</returns>
		/// <param name="title">Title.</param>
		/// <param name="cancel">Cancel.</param>
		/// <param name="destruction">Destruction.</param>
		/// <param name="buttons">Buttons.</param>
		Task<string> ShowActionSheet(string title, string cancel, string destruction, params string[] buttons);
	}
}
