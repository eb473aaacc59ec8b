using System.Threading.Tasks;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.Core.Utility
{
    public class FilePickerWrapper : Contracts.IFilePickerWrapper
    {
        /// <summary>
        /// If the user cancels, the picker result may be null, and null is then returned
        /// instead of a wrapper.
        /// </summary>
        public async Task<IFileResultWrapper> CapturePhotoAsync()
        {
            var result = await MediaPicker.CapturePhotoAsync();
            return result == null ? null : new FileResultWrapper(result);
        }

        /// <summary>
        /// Same null-on-cancel handling applies to the general file picker.
        /// </summary>
        public async Task<IFileResultWrapper> PickAsync()
        {
            var result = await FilePicker.PickAsync();
            return result == null ? null : new FileResultWrapper(result);
        }

        public async Task<IFileResultWrapper> PickPhotoAsync()
        {
            var result = await MediaPicker.PickPhotoAsync();
            return result == null ? null : new FileResultWrapper(result);
        }
    }
}
