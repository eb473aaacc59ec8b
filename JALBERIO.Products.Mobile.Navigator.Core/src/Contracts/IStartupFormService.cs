/*
 * Contract for the startup-form workflow. It loads question templates by model number and saves a
 * filled form under a serial number. It also attaches files, with or without progress reporting,
 * and fetches an existing form or a control document's SectionList.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IStartupFormService
	{
		/// <summary>
		/// Gets the items async.
		/// </summary>
		/// <returns>The items async.</returns>
		/// <param name="modelnumber">Modelnumber.</param>
		Task<List<StartupQuestionTemplate>> GetItemsAsync(string modelnumber);
		/// <summary>
		/// archive defaults to false, so a plain call saves without archiving; the result comes
		/// back as a string.
		/// </summary>
		Task<string> Save(StartupFormModel startupInstance, string serialNum, bool archive = false);

		Task<StartupAttachment> SaveAttach(string serial, StartupAttachment attach);
		/// <summary>
		/// Works like SaveAttach but also takes a reporter that receives UploadBytesProgress values
		/// during the upload.
		/// </summary>
		Task<StartupAttachment> UploadWithProgress(string serial, StartupAttachment attach, System.IProgress<UploadBytesProgress> progessReporter);
		Task<StartupFormModel> GetExistingForm(string serialNum);
		Task<SectionList> GetControlDocument(string serialNumber, string documentType, string ModelNumber);
    }
}
