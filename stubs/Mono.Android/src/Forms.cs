// Stands in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android) on a host with
// no device: Forms.Init sets the platform services that route Xamarin.Forms to the main loop,
// and FormsAppCompatActivity hosts the application as the Android activity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            if (Looper.MainLooper == null || !Looper.MainLooper.IsCurrentThread)
                throw new InvalidOperationException("Forms.Init must run on the main loop.");
            Context = activity;
            Looper.Uncaught = HostScreen.Crash;
            Device.PlatformServices = new HostPlatformServices(new Handler(Looper.MainLooper));
            Device.Info = new HostDeviceInfo();
            // The idiom is fixed at Phone in this stub, whereas Xamarin.Forms on Android picks
            // Tablet when the screen's smallest width is 600 dp or more.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self) =>
            self.IsDefault
                ? default(global::Android.Graphics.Color)
                : new global::Android.Graphics.Color((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
    }

    /// <summary>
    /// This derives from the plain Activity rather than from AppCompatActivity as the Xamarin.Forms
    /// class does, so it brings no AppCompat theme, toolbar or fragment support.
    /// </summary>
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Xamarin.Forms.Application _application;

        bool _started;

        /// <summary>
        /// TabLayoutResource and ToolbarResource are only stored in this stub and nothing reads
        /// them, whereas the Xamarin.Forms activity inflates these layouts for its tabs and
        /// toolbar.
        /// </summary>
        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            application.SetAppIndexingProvider(new HostAppLinks());
            HostScreen.Attach(application);
        }

        protected override void OnCreate(Bundle savedInstanceState) => base.OnCreate(savedInstanceState);

        /// <summary>
        /// The first start starts the application; a later one (after a stop) resumes it.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!_started)
                _application?.SendStart();
            else
                _application?.SendResume();
            _started = true;
        }

        protected override void OnResume() => base.OnResume();

        protected override void OnPause() => base.OnPause();

        protected override void OnStop()
        {
            base.OnStop();
            _application?.SendSleep();
        }

        /// <summary>
        /// The top modal page, or else the main page, gets the back press first.
        /// </summary>
        public override void OnBackPressed()
        {
            var modals = _application?.NavigationProxy.ModalStack;
            var page = modals != null && modals.Count > 0 ? modals[modals.Count - 1] : _application?.MainPage;
            if (page?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }
    }

    /// <summary>
    /// The device's app index (Android's with the AppLinks plugin): the links the app registers, by URI.
    /// </summary>
    public sealed class HostAppLinks : IAppIndexingProvider, IAppLinks
    {
        readonly Dictionary<Uri, IAppLinkEntry> _links = new Dictionary<Uri, IAppLinkEntry>();

        public IAppLinks AppLinks => this;

        public IReadOnlyList<IAppLinkEntry> Links => _links.Values.ToList();

        public void RegisterLink(IAppLinkEntry appLink) => _links[appLink.AppLinkUri] = appLink;

        public void DeregisterLink(IAppLinkEntry appLink) => DeregisterLink(appLink.AppLinkUri);

        public void DeregisterLink(Uri appLinkUri) => _links.Remove(appLinkUri);
    }

    /// <summary>
    /// What Device asks of the platform, answered for a host: work goes to the main loop.
    /// </summary>
    internal sealed class HostPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();

        readonly Handler _handler;

        public HostPlatformServices(Handler handler)
        {
            _handler = handler;
        }

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        /// <summary>
        /// This is always Light in this stub, whereas Xamarin.Forms on Android follows the system's
        /// night mode and can report Dark.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _handler.Post(action);

        public Ticker CreateTicker() => new HostTicker(_handler);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>
        /// Android's sizes in device-independent units.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default in this stub, whereas Xamarin.Forms on Android maps its
        /// known platform color names to Android colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new HostStorageFile();

        public void OpenUriAction(Uri uri) => Xamarin.Essentials.Launcher.OpenAsync(uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick()
            {
                if (callback())
                    _handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
            }
            _handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
        }

        public void QuitApplication() => Looper.MainLooper.Quit();

        /// <summary>
        /// No native view measures itself here: a view is as large as it asks to be.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(Math.Max(0, view.WidthRequest), Math.Max(0, view.HeightRequest)));
    }

    /// <summary>
    /// Drives Xamarin.Forms animations from the main loop at about 60 frames a second.
    /// </summary>
    internal sealed class HostTicker : Ticker
    {
        readonly Handler _handler;

        int _generation;

        public HostTicker(Handler handler)
        {
            _handler = handler;
        }

        protected override void EnableTimer()
        {
            var generation = ++_generation;
            void Frame()
            {
                if (generation != _generation)
                    return;
                SendSignals(-1);
                _handler.PostDelayed(Frame, 16);
            }
            _handler.PostDelayed(Frame, 16);
        }

        protected override void DisableTimer() => _generation++;
    }

    /// <summary>
    /// A 1080 x 1920 phone held upright, at density 2.625.
    /// </summary>
    internal sealed class HostDeviceInfo : DeviceInfo
    {
        public HostDeviceInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        /// <summary>
        /// Screen size and density are fixed in this stub, whereas on a device Xamarin.Forms reads
        /// them from the display metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);

        public override double ScalingFactor => 2.625;
    }

    internal sealed class HostSystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// This returns an empty dictionary in this stub, so none of the device styles that the
        /// Xamarin.Forms Android provider supplies are defined.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The application's private storage, in the app data folder.
    /// </summary>
    internal sealed class HostStorageFile : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
