/*
 * Contract with three ways to get a file from the user: pick any file, pick a photo, or capture
 * one with the camera.
 */
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Utility;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IFilePickerWrapper
	{
		/// <summary>
		/// Pick a file picker result
		/// </summary>
		Task<IFileResultWrapper> PickAsync();

		Task<IFileResultWrapper> PickPhotoAsync();

		Task<IFileResultWrapper> CapturePhotoAsync();
	}
}
