// Stands in for the Android API (Mono.Android) on a host with no device: only the types and
// members that the Android head (008) and the platform parts here use.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    public class Object
    {
        public Object()
        {
        }

        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android
{
    public sealed class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";

            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public byte A { get; }

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }
}

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        public Android.Graphics.Color TitleColor { get; private set; }

        public void SetTitleColor(Android.Graphics.Color textColor)
        {
            TitleColor = textColor;
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23,
        Q = 29,
        R = 30
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at R (30) in this stub, whereas on a device this gives the SDK level that the
            /// device actually runs.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
        }
    }

    /// <summary>
    /// Holds only string values here, unlike Android's Bundle, which also stores numbers, booleans,
    /// arrays, parcelables and nested bundles.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value : null;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MetaData = 128
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public Android.OS.Bundle MetaData { get; set; }
    }

    /// <summary>
    /// The host grants every permission it is asked about, as a user who allows everything.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Any package name and flags give a new info with an empty MetaData bundle here; Android
        /// reads the manifest's meta-data and throws NameNotFoundException for an unknown package.
        /// </summary>
        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags) =>
            new ApplicationInfo { MetaData = new Android.OS.Bundle() };

        public virtual Permission CheckPermission(string permName, string pkgName) => Permission.Granted;
    }
}

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";

        public const string ActionView = "android.intent.action.VIEW";

        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public const string CategoryDefault = "android.intent.category.DEFAULT";

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; set; }
    }

    public abstract class Context : Java.Lang.Object
    {
        static readonly Android.Content.PM.PackageManager Packages = new Android.Content.PM.PackageManager();

        protected Context()
        {
        }

        protected Context(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Returns this same context in the stub; Android gives the process's single application
        /// context instead.
        /// </summary>
        public virtual Context ApplicationContext => this;

        public virtual string PackageName => Xamarin.Essentials.AppInfo.PackageName;

        public virtual Android.Content.PM.PackageManager PackageManager => Packages;
    }
}
