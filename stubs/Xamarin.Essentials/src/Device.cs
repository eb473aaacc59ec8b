// Stands in for Xamarin.Essentials on a host with no device: the app and device facts a phone
// would report, version tracking kept in Preferences, and permissions that are always granted.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        /// <summary>
        /// AppInfo returns fixed values here, unlike Xamarin.Essentials, which reads them from the
        /// installed package.
        /// </summary>
        public static string PackageName => "com.navigator.app";

        public static string Name => "Navigator";

        public static string VersionString => "1.0.0";

        public static string BuildString => "1";
    }

    public static class VersionTracking
    {
        const string BuildsKey = "VersionTracking.Builds";

        /// <summary>
        /// The build is recorded on the first touch of this class, whereas in Xamarin.Essentials
        /// the app calls the public VersionTracking.Track() at startup.
        /// </summary>
        static readonly bool _firstLaunchForBuild = Track();

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;

        public static bool IsFirstLaunchForCurrentBuild => _firstLaunchForBuild;

        static bool Track()
        {
            var builds = "|" + Preferences.Get(BuildsKey, string.Empty) + "|";
            if (builds.Contains("|" + CurrentBuild + "|"))
                return false;
            Preferences.Set(BuildsKey, builds.Trim('|').Length == 0 ? CurrentBuild : builds.Trim('|') + "|" + CurrentBuild);
            return true;
        }
    }

    public enum DeviceType
    {
        Unknown = 0,
        Physical = 1,
        Virtual = 2
    }

    public readonly struct DevicePlatform
    {
        readonly string _name;

        DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left._name == right._name;

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => left._name != right._name;

        public override bool Equals(object obj) => obj is DevicePlatform other && other._name == _name;

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name ?? string.Empty;
    }

    public readonly struct DeviceIdiom
    {
        readonly string _name;

        DeviceIdiom(string name)
        {
            _name = name;
        }

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left._name == right._name;

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => left._name != right._name;

        public override bool Equals(object obj) => obj is DeviceIdiom other && other._name == _name;

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name ?? string.Empty;
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// DeviceInfo reports a fixed physical Android phone, unlike Xamarin.Essentials, which
        /// queries the device.
        /// </summary>
        public static string Name => "Host";

        public static string Manufacturer => "Host";

        public static string Model => "Host";

        public static string VersionString => "11";

        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Phone;

        public static DeviceType DeviceType => DeviceType.Physical;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// A 1080 x 1920 phone screen at density 2.625 (411 x 731 device-independent units).
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920, 2.625);
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            /// <summary>
            /// Both calls yield Granted without asking, unlike Xamarin.Essentials, which checks and
            /// prompts through the platform's permission system.
            /// </summary>
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class Camera : BasePermission
        {
        }

        public class Photos : BasePermission
        {
        }

        public class StorageRead : BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();
    }
}
