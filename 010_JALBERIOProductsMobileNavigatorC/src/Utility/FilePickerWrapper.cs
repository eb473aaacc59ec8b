using System.Threading.Tasks;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.Core.Utility
{
    public class FilePickerWrapper : Contracts.IFilePickerWrapper
    {
        /// <summary>
        /// If the user cancels, the picker result may be null, and the wrapper constructor then
        /// throws when reading its properties.
        /// </summary>
        public async Task<IFileResultWrapper> CapturePhotoAsync()
        {
            return new FileResultWrapper(await MediaPicker.CapturePhotoAsync());
        }

        /// <summary>
        /// Same null-on-cancel concern applies to the general file picker.
        /// </summary>
        public async Task<IFileResultWrapper> PickAsync()
        {
            return new FileResultWrapper(await FilePicker.PickAsync());
        }

        public async Task<IFileResultWrapper> PickPhotoAsync()
        {
            return new FileResultWrapper(await MediaPicker.PickPhotoAsync());
        }
    }
}
