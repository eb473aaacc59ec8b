using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	/// <summary>
	/// Startup form data.
	/// </summary>
	public interface IStartupFormData : IDataService
	{
		/// <summary>
		/// Deletes the template async.
		/// </summary>
		/// <returns>The template async.</returns>
		/// <param name="modelnumber">Modelnumber.</param>
		Task<bool> DeleteTemplateAsync(string modelnumber);

		/// <summary>
		/// Gets the template async.
		/// </summary>
		/// <returns>The template async.</returns>
		/// <param name="id">Identifier.</param>
		Task<List<StartupQuestionTemplate>> GetTemplateAsync(string id);

		/// <summary>
		/// Updates the template async.
		/// </summary>
		/// <returns>The template async.</returns>
		/// <param name="modelnumber">Modelnumber.</param>
		/// <param name="questions">Questions.</param>
		Task<bool> UpdateTemplateAsync(string modelnumber, List<StartupQuestionTemplate> questions);


		/// <summary>
		/// Deletes the model async.
		/// </summary>
		/// <returns>The model async.</returns>
		/// <param name="serialNumber">Serial number.</param>
		Task<bool> DeleteModelAsync(string serialNumber);

		/// <summary>
		/// Gets the model async.
		/// </summary>
		/// <returns>The model async.</returns>
		/// <param name="serialNumber">Serial number.</param>
		Task<StartupFormModel> GetModelAsync(string serialNumber);
        
		/// <summary>
		/// Updates the model async.
		/// </summary>
		/// <returns>The model async.</returns>
		/// <param name="serialNumber">Serial number.</param>
		/// <param name="questions">Questions.</param>
		Task<bool> UpdateModelAsync(string serialNumber, StartupFormModel questions);
	}
}
