/*
 * Contract for picking files and turning them into path strings. SelectFileAsync and
 * GetUserPickedFile take an action name. GetFilePath turns a picked file wrapper into a path for a
 * given action and platform name. GetFormattedFilePathForCamera reshapes a camera source path.
 */
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Utility;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface ICustomFilePicker
	{
		/// <summary>
		/// Selects the file async.
		/// </summary>
		/// <returns>The file async.</returns>
		Task<string> SelectFileAsync(string action);


        Task<string> GetFilePath(IFileResultWrapper file, string action, string currentPlatform);

        Task<IFileResultWrapper> GetUserPickedFile(string action);

        string GetFormattedFilePathForCamera(string sourcePath);
    }                             
}
