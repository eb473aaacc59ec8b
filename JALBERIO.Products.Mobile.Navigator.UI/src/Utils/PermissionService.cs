/*
 * Wraps the Xamarin.Essentials permission calls for camera, storage write and storage read,
 * prompting the user only when the current status is not already Granted.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.UI.Utils
{
    public static class PermissionService
    {
        public static async Task<PermissionStatus> CheckAndRequestCameraPermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if(status == PermissionStatus.Granted)
            {
                return status;
            }
            // Any other status, such as Denied or Unknown, falls through to RequestAsync, and its
            // result is returned unchecked, so callers must still compare it with Granted.
            status = await Permissions.RequestAsync<Permissions.Camera>();
            return status;
        }
        public static async Task<PermissionStatus> CheckAndRequestStorageWritePermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status == PermissionStatus.Granted)
            {
                return status;
            }
            // The same check-then-request order as for the camera, here for writing to storage.
            status = await Permissions.RequestAsync<Permissions.StorageWrite>();
            return status;
        }
        public static async Task<PermissionStatus> CheckAndRequestStorageReadPermission()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
            if (status == PermissionStatus.Granted)
            {
                return status;
            }
            // The same check-then-request order, here for reading from storage.
            status = await Permissions.RequestAsync<Permissions.StorageRead>();
            return status;
        }
    }
}
