/*
 * Runs the application's startup and lifecycle: the constructor initializes logging, copies
 * settings from an embedded JSON file into Preferences, configures analytics, stores the injected
 * services and shows a blank page. Initialize then applies the saved theme, shows the splash page,
 * fires three GET requests against the configured base URI and awaits database setup. OnStart and
 * OnResume attach the connectivity handler and start ForceAppUpdateAsync on the IAppUpdate from
 * Container, while OnSleep detaches it. Network changes are logged, tracked and republished as
 * InternetConnectionMessage on the PubSub hub, and an app link calls OnShowScreen on the top
 * detail page's view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Constants;
using JALBERIO.Products.Mobile.Navigator.UI.Services;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category;
using JALBERIO.SoftwareSolutions.MobileCoe.AppAnalytics;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using Newtonsoft.Json;
using PubSub;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI
{
    using Business.ViewModels;
    using Enum;
    using Converters;
    using IConfiguration = JALBERIO.Products.Mobile.Navigator.Core.Contracts.IConfiguration;

    public partial class App : JALBERIOApplication, ISingletonRegistration, IApplication
    {
        /// <summary>
        /// Injected services kept for Initialize: the database initializer is awaited there, and
        /// the configuration supplies the base URI for the HTTP handler's requests.
        /// </summary>
        private IDatabaseInitializer _dataServices;
        private IConfiguration _configuration;
        private IHttpHandler _httpHandler;

        /// <summary>
        /// Used to resolve IAppUpdate on start and resume and handed to the splash page in
        /// Initialize.
        /// </summary>
        public IContainerManager Container;
        public static App AppInstance { get; private set; }
        public static bool IsLoaderUpdated { get; set; }
        public IThemeService ThemeServiceInstance { get; private set; }
        public static Enum.Theme AppTheme { get; set; }
        /// <summary>
        /// Within this class it is set only by SetTheme, so it stays null until Initialize has run.
        /// </summary>
        public static App Instance { get; set; }

        internal const string AppLinkUri = @"https://links.example/Product/SerialNo/{0}";

        #region Constructors

        public App(IThemeService service, IDatabaseInitializer dataServices, ILogger logger,
                            IConfiguration configuration, IHttpHandler httpServices)
        {
            //License initilaizing
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            InitializeComponent();

            // The logger is initialized before the first Info call and before LoadAppConfig, whose
            // failures are reported through it.
            UltraLogger.Initialize();

            UltraLogger.Info(typeof(App), "Application initialized");

            // LoadAppConfig must run before InitializeAnalytics because it writes the two
            // AppConstant analytics keys that Configure reads; if loading fails, Configure gets
            // whatever those keys held before.
            LoadAppConfig();

            InitializeAnalytics();

            // On Android the window resizes when the soft keyboard opens rather than panning, so
            // content stays above the keyboard.
            Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);

            // The flags are set here, before Initialize creates the splash page.
            Device.SetFlags(new[] {
            "Expander_Experimental",
            "RadioButton_Experimental",
            "Shapes_Experimental"
        });

            _dataServices = dataServices;
            _configuration = configuration;
            _httpHandler = httpServices;
            ThemeServiceInstance = service;
            // A blank ContentPage stands in as MainPage until Initialize replaces it with the
            // splash page.
            MainPage = new ContentPage();
            UltraLogger.Info(typeof(App), "Package Name : " + AppInfo.PackageName);
            UltraLogger.Info(typeof(App), "Current Platform : " + Device.RuntimePlatform);
            UltraLogger.Info(typeof(App), "Current Build : " + VersionTracking.CurrentBuild);
            UltraLogger.Info(typeof(App), "Current Version : " + VersionTracking.CurrentVersion);
            UltraLogger.Info(typeof(App), "Device Name : " + DeviceInfo.Name);
            UltraLogger.Info(typeof(App), "Device Manufacturer : " + DeviceInfo.Manufacturer);
            UltraLogger.Info(typeof(App), string.Format("Is First Launch For Current Build : {0}", VersionTracking.IsFirstLaunchForCurrentBuild));
        }

        #endregion Constructors

        #region Methods

        protected override void OnStart()
        {
            base.OnStart();

            UltraLogger.Info(typeof(App), "App start called");

            AppAnalyticsManager.Analytics.TrackEvent("App Start Event", null);
            // Subscribed here and in OnResume and removed in OnSleep, so one handler is attached
            // while the app is in the foreground.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;

            // Started without awaiting, so OnStart returns before the update check completes;
            // OnResume does the same.
            Container.Resolve<IAppUpdate>().ForceAppUpdateAsync();
        }

        protected override void OnResume()
        {
            base.OnResume();
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            Container.Resolve<IAppUpdate>().ForceAppUpdateAsync();
        }

        protected override void OnSleep()
        {
            base.OnSleep();

            UltraLogger.Info(typeof(App), "App sleep called");

            AppAnalyticsManager.Analytics.TrackEvent("App Sleep Event", null);

            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            NetworkAccess networkAccess = e.NetworkAccess;
            // IsConnected is true only for NetworkAccess.Internet, so ConstrainedInternet, Local
            // and None all report False; the same value goes to the log and to the published
            // message's HasNetwork.
            AppAnalyticsManager.Analytics.TrackEvent("Network Changed Event", new Dictionary<string, string>() { { "IsConnected", (networkAccess == NetworkAccess.Internet).ToString() } });
            UltraLogger.Info(typeof(App), string.Format("App network access changed is network available {0}", (networkAccess == NetworkAccess.Internet)));
            Hub.Default.Publish(new InternetConnectionMessage() { HasNetwork = e.NetworkAccess == NetworkAccess.Internet });
        }
        public async void SetTheme()
        {
            // The theme is stored as the integer value of Enum.Theme in text: for example, "2"
            // becomes (Theme)2, and a missing or whitespace-only entry selects Theme.Default.
            var themeKey = Preferences.Get(AppConstant.ThemeKey, string.Empty);

            if (!string.IsNullOrWhiteSpace(themeKey))
            {
                string confThemeValue = themeKey;
                // Non-numeric text makes Convert.ToInt32 throw FormatException; any integer is
                // cast to Theme as is.
                ThemeService.SetTheme((Enum.Theme)Convert.ToInt32(confThemeValue));
            }
            else
            {
                ThemeService.SetTheme(Enum.Theme.Default);
            }
            App.Instance = this;
        }

        /// <summary>
        /// Configures app analytics and crash reporting
        /// </summary>
        private void InitializeAnalytics()
        {
            AppAnalyticsManager.Analytics.Configure(AppConstant.IOSAppCenterAnalyticskey, AppConstant.AndroidAppCenterAnalyticskey, "");
            // Analytics and crash reporting are switched on after Configure; the returned tasks
            // are not awaited.
            AppAnalyticsManager.Analytics.SetEnableAnalyticsAsync(true);
            AppAnalyticsManager.Analytics.SetEnableCrashesAsync(true);
            UltraLogger.Info(typeof(App), "Application Analytics initialized");
        }

        public override void RegisterFormsResource(ResourceDictionary dictionary)
        {
            // Current.Resources.Add with a ResourceDictionary merges it into the application
            // resources, so its keys are visible to every page; the base class then receives the
            // same dictionary.
            Current.Resources.Add(dictionary);
            base.RegisterFormsResource(dictionary);
        }

        public override async Task Initialize()
        {
            // The theme is set first, then the splash page replaces the placeholder, then the HTTP
            // requests start and are left running. Only database initialization is awaited, so the
            // returned Task completes when the database is ready.
            this.SetTheme();
            //Setting startup page as splash page
            this.MainPage = new SplashPage(this.Container);
            this.InitializeAzureFunctions();
            await _dataServices.Initialize();
        }

        private void InitializeAzureFunctions()
        {
            // AzureFxURL must be an absolute URI, or the Uri constructor throws UriFormatException
            // before any request is sent.
            var uri = new Uri(_configuration.AzureFxURL);
            // A relative path without a leading slash is appended after the last '/' of the base
            // path, while the third path, starting with '/', resolves from the host root. None of
            // the three calls is awaited, and their results are discarded.
            _httpHandler.GetDataAsync<object>(new Uri(uri, "api/product/test"), null, null);
            _httpHandler.GetDataAsync<object>(new Uri(uri, "api/product/details/JALBERIO/test/test"), null, null);
            _httpHandler.GetDataAsync<object>(new Uri(uri, "/api/documents/JALBERIO/test/test/4512/test"), null, null);
        }

        protected override void OnAppLinkRequestReceived(System.Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);

            var path = uri.PathAndQuery.Trim('/');
            path = uri.Segments[3];

            // When MainPage is a MasterDetailPage, the topmost page of the Detail stack receives
            // OnShowScreen; otherwise nothing is shown.
            var topView = (this.MainPage as MasterDetailPage)?.Detail?.Navigation.NavigationStack.LastOrDefault();
            if (topView != null)
            {
                // Only a BindingContext deriving from BaseViewModelEx receives OnShowScreen.
                var baseViewModel = topView.BindingContext as BaseViewModelEx;
                if (baseViewModel != null)
                {
                    baseViewModel.OnShowScreen();
                }
            }
        }

        public void InitSessionComplete(Dictionary<string, object> data)
        {

        }

        public void CloseSessionComplete()
        {
        }

        /// <summary>
        /// Load APP configuration from Json
        /// </summary>
        private void LoadAppConfig()
        {
            UltraLogger.Info(typeof(App), "Load configuration from json started");
            // HomePage is used only to locate this UI assembly, which carries the embedded JSON
            // resource.
            var assembly = typeof(HomePage).GetTypeInfo().Assembly;
            try
            {
                // Embedded resource names join the assembly name, the folder path and the file
                // name with dots. If no resource matches, GetManifestResourceStream returns null
                // and the StreamReader constructor throws, which the catch below logs.
                var assemblyLocation = assembly.GetName().Name + "." + GlobalConstants.AppConfigJsonPath + "." + GlobalConstants.AppConfigJson;
                using (var stream = new System.IO.StreamReader(assembly.GetManifestResourceStream(assemblyLocation)))
                {
                    var appConfigTextResult = stream.ReadToEnd();
                    UltraLogger.Info(typeof(App), "Load configuration from json result received");
                    AppConfiguration appConfiguration = JsonConvert.DeserializeObject<AppConfiguration>(appConfigTextResult);
                    // Eight settings are copied into Preferences for other code to read by key. If
                    // the JSON deserializes to null or a write fails part-way, the exception is
                    // logged and values already written stay in place.
                    Preferences.Set(GlobalConstants.PreferenceKey.ApiUrlKey, appConfiguration.FxApiUrlConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.ChartsUrlKey, appConfiguration.ChartsUrlConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.ErrorReportURLKey, appConfiguration.RtuErrorReportUrlConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.ForgotPasswordURLKey, appConfiguration.ForgotPasswordURLConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.RtuErrorReportRecipientsKey, appConfiguration.RtuErrorReportRecipientsAddressConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.RtuErrorReportAPIKey, appConfiguration.RtuErrorReportApiKeyConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.AndroidAppUrl, appConfiguration.AndroidAppUrlConfig);
                    Preferences.Set(GlobalConstants.PreferenceKey.IosAppUrl, appConfiguration.IosAppUrlConfig);
                    // These static keys are read by InitializeAnalytics right after this method
                    // returns.
                    AppConstant.IOSAppCenterAnalyticskey = appConfiguration.IosAppCenterAnalyticsKeyConfig;
                    AppConstant.AndroidAppCenterAnalyticskey = appConfiguration.AndroidAppCenterAnalyticsKeyConfig;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the constructor continues with whatever
                // configuration is already present.
                UltraLogger.Error(typeof(App), ex);
            }
        }
        #endregion
    }
}
