// Stands in for Xamarin.Essentials on a host with no device: Launcher, Browser, PhoneDialer and
// Share hand their request to "another app" by recording it (for tests) and printing it to
// standard output.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public class FileBase
    {
        public FileBase(string fullPath)
        {
            if (string.IsNullOrWhiteSpace(fullPath))
                throw new ArgumentNullException(nameof(fullPath));
            FullPath = fullPath;
            FileName = System.IO.Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public System.Threading.Tasks.Task<System.IO.Stream> OpenReadAsync() =>
            System.Threading.Tasks.Task.FromResult<System.IO.Stream>(System.IO.File.OpenRead(FullPath));
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class OpenFileRequest
    {
        public string Title { get; set; }

        public ReadOnlyFile File { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }

        public Rectangle PresentationSourceBounds { get; set; }
    }

    /// <summary>
    /// Everything handed to another app, in order, as "Launcher: uri", "Browser: uri",
    /// "PhoneDialer: number" or "Share: path".
    /// </summary>
    public static class DeviceHandoff
    {
        static readonly List<string> _requests = new List<string>();

        public static IReadOnlyList<string> Requests
        {
            get
            {
                lock (_requests)
                    return _requests.ToArray();
            }
        }

        public static void Clear()
        {
            lock (_requests)
                _requests.Clear();
        }

        internal static Task Record(string app, string what)
        {
            lock (_requests)
                _requests.Add(app + ": " + what);
            Console.WriteLine("[device] " + app + " opens " + what);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        // Schemes a phone has an app for; no mail client other than the default is installed.
        static readonly string[] Handled = { "http", "https", "mailto", "tel", "sms", "geo", "file", "content" };

        public static Task<bool> CanOpenAsync(string uri) => CanOpenAsync(new Uri(uri));

        /// <summary>
        /// Answers from the fixed scheme list only, unlike Xamarin.Essentials, which asks the
        /// platform whether an installed app handles the URI.
        /// </summary>
        public static Task<bool> CanOpenAsync(Uri uri) =>
            Task.FromResult(Array.IndexOf(Handled, uri.Scheme.ToLowerInvariant()) >= 0);

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            // No app opens: the URI is recorded and printed, and the task completes at once,
            // unlike Xamarin.Essentials, which launches the handling app.
            return DeviceHandoff.Record("Launcher", uri.OriginalString);
        }

        public static Task OpenAsync(OpenFileRequest request)
        {
            if (request?.File == null)
                throw new ArgumentNullException(nameof(request));
            return DeviceHandoff.Record("Launcher", request.File.FullPath);
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(new Uri(uri), launchMode);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            return DeviceHandoff.Record("Browser", uri.OriginalString);
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            // Every non-blank number is recorded, unlike Xamarin.Essentials, which opens the
            // dialer and throws FeatureNotSupportedException on a device without one.
            DeviceHandoff.Record("PhoneDialer", number);
        }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            if (request?.File == null)
                throw new ArgumentException("A file is required.", nameof(request));
            // Only the file path is recorded; Xamarin.Essentials opens the platform share sheet.
            return DeviceHandoff.Record("Share", request.File.FullPath);
        }
    }
}
