/*
 * Lets the user pick a document, choose a gallery photo or capture a camera photo, then resolves a
 * usable local path for the result. The action string is compared against localized resource
 * strings to choose which picker wrapper call to make. On iOS the picked item's stream is copied
 * into the cache directory, while other platforms use the path the picker reports. A camera result
 * with a non-empty path is then moved to a timestamped name in the same folder. SelectFileAsync
 * runs GetUserPickedFile and then GetFilePath, and returns an empty string when nothing is
 * resolved.
 */
using JALBERIO.Products.Mobile.Navigator.Business;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    public class CustomFilePicker : ICustomFilePicker
    {
        private IPlatformHelper platformHelper;
        private IFilePickerWrapper filePickerWrapper;
        private IFileWrapper fileWrapper;

        public CustomFilePicker(IFilePickerWrapper filePickerWrapper, IFileWrapper fileWrapper, IPlatformHelper platformHelper)
        {
            this.filePickerWrapper = filePickerWrapper;

            this.fileWrapper = fileWrapper;

            this.platformHelper = platformHelper;
        }

        /// <summary>
        /// With a null file, iOS yields an empty string and other platforms yield null, so the
        /// camera rename is skipped in both cases. Equals is called on currentPlatform and action,
        /// so passing null for either throws.
        /// </summary>
        public async Task<string> GetFilePath(Utility.IFileResultWrapper file, string action, string currentPlatform)
        {
            string filePath;
            if (currentPlatform.Equals(GlobalConstants.DeviceConstants.iOS))
            {
                filePath = await CapturedFilePath(file);
            }
            else
            {
                filePath = file?.FullPath;
            }
            // Camera results with a path are always renamed, so a captured photo's path differs from the one
            // the picker reported.
            return action.Equals(AppResources.camera) && !string.IsNullOrEmpty(filePath) ? GetFormattedFilePathForCamera(filePath) : filePath;
        }

        /// <summary>
        /// The actions are checked in order: document, gallery photo, then camera. Any other action
        /// returns null without opening a picker.
        /// </summary>
        public async Task<Utility.IFileResultWrapper> GetUserPickedFile(string action)
        {
            if (action.Equals(AppResources.selectFile))
            {
                return await filePickerWrapper.PickAsync();
            }

            if (action.Equals(AppResources.pickImage))
            {
                return await filePickerWrapper.PickPhotoAsync();
            }

            if (action.Equals(AppResources.camera))
            {
                return await filePickerWrapper.CapturePhotoAsync();
            }

            return null;
        }

        /// <summary>
        /// The new name is "Camera_" plus the local time as yyyyMMdd-HHmmss plus the original
        /// extension. It is joined to the source directory with "/" and not with Path.Combine. The
        /// file is moved, not copied, so sourcePath no longer exists afterwards.
        /// </summary>
        public string GetFormattedFilePathForCamera(string sourcePath)
        {
            string destPath = $"{Path.GetDirectoryName(sourcePath)}/Camera_{DateTime.Now:yyyyMMdd-HHmmss}{Path.GetExtension(sourcePath)}";
            fileWrapper.MoveFile(sourcePath, destPath);
            return destPath;
        }

        /// <summary>
        /// A null or whitespace action returns an empty string without prompting. A null path from
        /// GetFilePath is also mapped to an empty string.
        /// </summary>
        public async Task<string> SelectFileAsync(string result)
        {
            if (!string.IsNullOrWhiteSpace(result))
            {
                var res = await GetUserPickedFile(result);

                return await GetFilePath(res, result, platformHelper.CurrentPlatform) ?? string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// File.Create overwrites any cached file that already has the same FileName. Both streams
        /// are disposed once the copy finishes.
        /// </summary>
        private async Task<string> CapturedFilePath(Utility.IFileResultWrapper photo)
        {
            if (photo == null) return string.Empty;
            var newFile = Path.Combine(FileSystem.CacheDirectory, photo.FileName);
            using (var stream = await photo.OpenReadAsync())
            using (var newStream = File.Create(newFile))
                await stream.CopyToAsync(newStream);
            return newFile;
        }
    }
}
