/*
 * Lets the user pick a document and returns its path, choosing between the file picker, photo
 * gallery or camera through an action sheet on the current main page. SelectFile hands off to
 * ChooseFile, which asks for camera and photo permissions when not yet granted, then sends the
 * chosen option to one of three private helpers. The camera and gallery helpers throw when the
 * device lacks support, while the file helper logs any exception and returns null. On Android a
 * picked file is copied into a TempCache folder, and the copy's path is returned.
 */
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using JALBERIO.Framework.Core.Contracts.Meta;
using Plugin.FilePicker;
using System.IO;

namespace JALBERIO.Core.Mobile.UI.FilePicker
{
     
    public class FilePicker : IFilePicker
    {
        private ILogger _logger;

        public FilePicker(ILogger logger)
        {
            _logger = logger;
        }
        public async Task<string> SelectFile()
        {
            return await ChooseFile();
        }

        protected async Task<string> ChooseFile()
        {
            // The outcome of each request is not inspected, so the action sheet is shown whether
            // or not the user grants access.
            if (await Permissions.CheckStatusAsync<Permissions.Camera>() != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.Camera>();
            }
            if (await Permissions.CheckStatusAsync<Permissions.Photos>() != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.Photos>();
            }

            // The answer is matched against these exact button labels below; Cancel, or any answer
            // matching none of them, falls through to return null.
            var answer = await Application.Current.MainPage.DisplayActionSheet("Select Document", "Cancel", null, "From Files", "From Gallery", "From Camera");
            if (answer == "From Gallery")
            {
                return await SelectFromGallery();
            }
            if (answer == "From Files")
            {
                return await SelectFromLocalStore();
            }
            if (answer == "From Camera")
            {
                return await SelectFromCamera();
            }
            return null;
        }

        private async Task<string> SelectFromCamera()
        {
            if (!CrossMedia.Current.IsCameraAvailable)
            {
                _logger.Warn("Camera not available");
                throw new System.Exception("Camera not available");
            }

            if (!CrossMedia.Current.IsTakePhotoSupported)
            {
                _logger.Warn("Capture Picture is not Supported");
                throw new System.Exception("Capture Picture is not Supported");
            }

            _logger.Info("Take a picture");

            // A null result, such as when no photo comes back, yields a null path rather than an
            // exception.
            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions());

            return file?.Path;
        }

        private async Task<string> SelectFromLocalStore()
        {
            _logger.Info("Select from local store"); 

            try
            {
                var file = await Plugin.FilePicker.CrossFilePicker.Current.PickFile(null);
                if (file == null)
                    return null;

                if (Device.RuntimePlatform == Device.Android)
                {
                    // The copy reuses the picked file name, and WriteAllBytes replaces an existing
                    // file, so picking report.pdf twice overwrites the earlier copy.
                    var filePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "TempCache");

                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }

                    filePath = Path.Combine(filePath, file.FileName);

                    // The whole file content is held in DataArray and written out in one call.
                    File.WriteAllBytes(filePath, file.DataArray);

                    file.FilePath = filePath;
                }

                return file?.FilePath;
            }
            catch (System.Exception ex)
            {
                // Any failure here, including folder creation or write errors, becomes a null
                // result instead of propagating.
                _logger.Error(ex.Message, ex);
                return null;
            }
        }

        private async Task<string> SelectFromGallery()
        {
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                _logger.Warn("Access to gallery is not supported");
                throw new System.Exception("Access to gallery is not supported");
            }

            _logger.Info("SelectFromGallery");

            // The plugin is asked for a small, 90-quality photo, so the path may refer to a
            // processed image rather than the gallery original.
            var file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions {
                PhotoSize = PhotoSize.Small,
                CompressionQuality = 90
            });

            return file?.Path;
        }
    }
}
