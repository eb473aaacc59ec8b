/*
 * Checks the camera, storage-write and storage-read permissions and asks the user only when the
 * permission is not already granted.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public static class PermissionService
    {
        public static async Task<PermissionStatus> CheckAndRequestCameraPermission()
        {
            var status = await CheckStatusAsync<Camera>();
            if (status == PermissionStatus.Granted)
            {
                return status;
            }
            // Any status other than Granted, including Denied, leads to a request; the status
            // returned by the request is passed to the caller unchanged.
            status = await RequestAsync<Camera>();
            return status;

        }

        public static async Task<PermissionStatus> CheckAndRequestStorageWritePermission()
        {
            var status = await CheckStatusAsync<StorageWrite>();
            if (status == PermissionStatus.Granted)
            {
                return status;
            }
            status = await RequestAsync<StorageWrite>();
            return status;
        }

        public static async Task<PermissionStatus> CheckAndRequestStorageReadPermission()
        {
            var status = await CheckStatusAsync<StorageRead>();
            if (status == PermissionStatus.Granted)
            {
                return status;
            }
            status = await RequestAsync<StorageRead>();
            return status;
        }
    }
}
