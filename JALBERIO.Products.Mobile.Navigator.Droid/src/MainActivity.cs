/*
 * Starts the Android app and builds its dependency container, then hands control to the shared
 * Forms application. MainActivity.OnCreate initializes the UI plugins, calls each module's
 * Config.Init, builds the container and resolves the App from it. The container goes into the
 * static _container field. MainApplication reads that field whenever an activity resumes, so
 * MainActivity.OnCreate must run first. The activity also routes back presses through the popup
 * layer and permission results to the permission handlers, and publishes a message each time it
 * comes to the foreground.
 */
using System;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Lang;
using PubSub;
using JALBERIO.Core.Mobile.Framework;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Core.Mobile.Framework.Database;
using JALBERIO.Core.Mobile.Framework.Logger;
using JALBERIO.Core.Mobile.Framework.Navigator;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.Background.Droid;
using JALBERIO.Core.Mobile.UI.Business;
using JALBERIO.Core.Mobile.UI.Communication;
using jalberio.core.mobile.ui.diagnostics.droid;
using JALBERIO.Core.Mobile.UI.DocumentLoader.Droid;
using JALBERIO.Core.Mobile.UI.FilePicker;
using JALBERIO.Core.Mobile.UI.SearchBar.Droid;
using JALBERIO.Core.Mobile.UI.ProgressBar.Droid;
using JALBERIO.Core.Mobile.UI.Themes.Service;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Framework.Core.Encryption;
using JALBERIO.Framework.Core.IO.Storage;
using JALBERIO.Framework.Core.IoC;
using JALBERIO.Framework.Core.Network.Http;
using JALBERIO.Products.Mobile.Navigator.Business;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.AppUpdate;
using JALBERIO.Products.Mobile.Navigator.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Settings;
using JALBERIO.Products.Mobile.Navigator.Data;
using JALBERIO.Products.Mobile.Navigator.Storage;
using JALBERIO.Products.Mobile.Navigator.Storage.Mocks;
using JALBERIO.Products.Mobile.Navigator.UI;
using Plugin.CurrentActivity;
using Plugin.FilePicker;
using Plugin.Fingerprint;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Android;
using ZXing.Net.Mobile.Forms.Android;
using Xamarin.Essentials;
using LabelHtml.Forms.Plugin.Droid;
using SkiaSharp.Views.Forms;
using System.Linq;
using FFImageLoading.Forms.Platform;
using Android.Runtime;
using Autofac;
using Autofac.Core;
using JALBERIO.Core.Mobile.UI.Business;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using static Android.Text.Style.CharacterStyle;
using Debug = System.Diagnostics.Debug;

namespace JALBERIO.Products.Mobile.Navigator.Droid
{
    /// <summary>
    /// Orientation and ScreenSize are declared as handled changes, so rotating the device does not
    /// recreate the activity or rerun OnCreate and the container setup. The two intent filters
    /// below accept the same host and path prefix over https and http, and AutoVerify asks Android
    /// to verify the app links.
    /// </summary>
    [Activity(Label = "@string/app_name", Icon = "@drawable/icon", Exported = true, Theme = "@style/MyTheme", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    //BRANCH INTENT FILTERS (defines how the app responds to custom links)
    [IntentFilter(new[] { Intent.ActionView },
                    Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
                    DataScheme = "https",
                    DataPathPrefix = "/Product/SerialNo/",
                    DataHost = "qrcode.app.link",
                    AutoVerify = true
        )]
    [IntentFilter(new[] { Intent.ActionView },
                    Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault },
                    DataScheme = "http",
                    DataPathPrefix = "/Product/SerialNo/",
                    DataHost = "qrcode.app.link",
                    AutoVerify = true
        )]
    [MetaData("io.branch.sdk.auto_link_disable", Value = "false")]
    [MetaData("io.branch.sdk.TestMode", Value = "true")]
    [MetaData("io.branch.sdk.BranchKey", Value = "@string/branch_io_key")]

    public class MainActivity : FormsAppCompatActivity
    {
        // Set to the application context, not the activity, so it stays valid beyond this
        // activity's lifetime.
        public static Context FormsContext { get; private set; }

        // Static and public because MainApplication.OnActivityResumed resolves services from it;
        // it stays null until OnCreate builds the container.
        public static IContainerManager _container;

        private App _app;

        // Assigned only after the container is built and the App is resolved.
        public static MainActivity CurrentAcitivityInstance { get; private set; }
        static readonly bool UseMock = false;

        // One static instance shared by both session registrations in OnCreate, so resolving
        // QRSession or Session yields this same object.
        static private QRSession _sessionInstance = new QRSession();

        protected override void OnCreate(Bundle bundle)
        {
            // Captured before base.OnCreate, so FormsContext is set before any other step runs.
            FormsContext = ApplicationContext;
            base.OnCreate(bundle);

            Sharpnado.Presentation.Forms.Droid.SharpnadoInitializer.Initialize(enableLogging: false, enableDebugLogging: false);

            // Forms.Init comes before the renderer and plugin initializers that follow.
            Forms.Init(this, bundle);
            CachedImageRenderer.Init(true);

            // The current-activity plugin is initialized first because the fingerprint resolver on
            // the next line reads its Activity on each call.
            CrossCurrentActivity.Current.Init(this, bundle);
            CrossFingerprint.SetCurrentActivityResolver(() => CrossCurrentActivity.Current.Activity);
            CachedImageRenderer.InitImageViewHandler();

            // Reads the manifest meta-data of the installed package into a Bundle.
            Bundle metaData = PackageManager.GetApplicationInfo(PackageName, Android.Content.PM.PackageInfoFlags.MetaData).MetaData;

            TabLayoutResource = Resource.Layout.CustomTabLayout;
            ToolbarResource = Resource.Layout.CustomToolbar;

            Popup.Init(this, bundle);

            // On API 23 and later this may show the runtime permission dialog; the answer comes
            // back through OnRequestPermissionsResult.
            CheckAppPermissions();

            //Seems to be an issue with ZXing and converting a Softkey based screen to a physical button, because when GetScreenSize
            //is called, it says WindowMode = Mode.WindowManager, but the activty is being held in an AppCompat type. Fix is to add the
            //line below.
            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            Xamarin.Essentials.Platform.Init(this, bundle);

            HtmlLabelRenderer.Initialize();

            // Each module's Config.Init runs before ContainerManager.Initialize builds the
            // container.
            JALBERIO.Products.Mobile.Navigator.Business.Config.Init();
            JALBERIO.Products.Mobile.Navigator.Core.Config.Init();
            JALBERIO.Products.Mobile.Navigator.Data.Config.Init();
            JALBERIO.Products.Mobile.Navigator.Storage.Config.Init();
            JALBERIO.Products.Mobile.Navigator.Storage.Mocks.Config.Init();
            JALBERIO.Products.Mobile.Navigator.UI.Config.Init();

            //linking plugin dependencies
            var type = typeof(CrossFilePicker);
            // The values are discarded; only the references to these plugin types matter.
            type = typeof(PubSub.PubSubPipelineFactory);

            //Core Config
            JALBERIO.Core.Mobile.Framework.Database.Config.Init();
            JALBERIO.Core.Mobile.Framework.Logger.Config.Init();
            JALBERIO.Core.Mobile.Framework.Navigator.Config.Init();
            JALBERIO.Core.Mobile.UI.Application.Config.Init();
            JALBERIO.Core.Mobile.UI.Background.Droid.Config.Init();
            JALBERIO.Core.Mobile.UI.Business.Config.Init();
            JALBERIO.Core.Mobile.UI.Communication.Config.Init();
            jalberio.core.mobile.ui.diagnostics.droid.Config.Init();
            JALBERIO.Core.Mobile.UI.DocumentLoader.Droid.Config.Init();
            JALBERIO.Core.Mobile.UI.FilePicker.Config.Init();

            //Framework Config
            JALBERIO.Framework.Core.Encryption.Config.Init();
            JALBERIO.Framework.Core.IO.Storage.Config.Init();
            JALBERIO.Framework.Core.IoC.Config.Init();
            JALBERIO.Framework.Core.Network.Http.Config.Init();

            // The executing assembly and this type's referenced assemblies are passed to
            // ContainerManager.Initialize along with a logger built directly, before any container
            // exists.
            var executingAssembly = Assembly.GetExecutingAssembly();
            var nextLogger = new LogService(new FileStorage(), new Configuration());

            _container = ContainerManager.Initialize("QRReader", executingAssembly, nextLogger, GetType().Assembly.GetReferencedAssemblies(), (builder) =>
            {
                // Every type in this assembly is registered under all the interfaces it
                // implements.
                builder.RegisterAssemblyTypes(typeof(MainActivity).Assembly).AsImplementedInterfaces();
                // Only Page subclasses that carry ViewForAttribute are registered, each keyed by
                // that attribute's VM value. A page without the attribute is not registered here.
                builder.RegisterAssemblyTypes(typeof(App).Assembly).Where(t1 => t1.IsSubclassOf(typeof(Page)) && t1.GetCustomAttribute<ViewForAttribute>() != null).Keyed<Page>(t2 => t2.GetCustomAttribute<ViewForAttribute>().VM);
                builder.RegisterAssemblyTypes(typeof(ThemeService).Assembly).Where(t1 => t1.IsSubclassOf(typeof(Page)) && t1.GetCustomAttribute<ViewForAttribute>() != null).Keyed<Page>(t2 => t2.GetCustomAttribute<ViewForAttribute>().VM);
                builder.Register(arg => _sessionInstance).AsSelf().SingleInstance();
                // A registration lambda instead of RegisterType, so the container hands out the
                // existing static session and never builds its own.
                builder.Register(arg => _sessionInstance).As<Session>().SingleInstance();
                builder.RegisterType<SQLiteDbConnectionAsync>().As<ISQLiteDbConnectionAsync>().SingleInstance();
                builder.RegisterType<BaseAppAnalytics>().As<IAppAnalytics>();
                builder.RegisterType<CustomFilePicker>().As<ICustomFilePicker>();
                builder.RegisterType<ThemeProxyService>().As<IThemeService>();
                builder.RegisterType<ForceUpdateService>().As<IAppUpdate>();

                // When UseMock is true, the mock services are registered after the real ones.
                if (UseMock) RegisterMockServices(builder);
            });

            // The App is resolved through IApplication and cast; the cast throws if IApplication
            // maps to another type.
            _app = (App)_container.Resolve<IApplication>();
            _app.Container = _container;
            CurrentAcitivityInstance = this;
            LoadApplication(_app);
            // Subscribed after LoadApplication, so any page that appears before that line does not
            // reach the handler.
            _app.PageAppearing += _app_PageAppearing;
        }

        // Each mock is registered against the same interface as a real service.
        private void RegisterMockServices(ContainerBuilder builder)
        {
			builder.RegisterType<LoginMockService>().As<ILoginService>();
			builder.RegisterType<ProductHomeMockService>().As<IProductHomeService>();
			builder.RegisterType<DocumentMockService>().As<IDocumentService>();
			builder.RegisterType<WarrantyMockService>().As<IWarrantyService>();
			builder.RegisterType<ProductAttributeMockService>().As<IProductAttributeService>();
			builder.RegisterType<StartupQuestionServiceMock>().As<IStartupFormService>();
            builder.RegisterType<ForceUpdateService>().As<IAppUpdate>();
        }

        private void _app_PageAppearing(object sender, Page e)
        {
            // Only pages hosted directly in a NavigationPage change the color; other pages leave
            // it as it was.
            var navigationPage = e.Parent as NavigationPage;
            if (navigationPage != null)
                ((Activity)Forms.Context).Window.SetTitleColor(navigationPage.BarBackgroundColor.ToAndroid());
        }

        public override void OnBackPressed()
        {
            // Walks MainPage, then the master-detail Detail, then its NavigationPage's CurrentPage
            // to reach the view model; any step that is missing or of another type gives null.
            var masterDetailPage = (Xamarin.Forms.Application.Current.MainPage as MasterDetailPage);
            var currentPage = (masterDetailPage?.Detail as NavigationPage)?.CurrentPage;
            var baseVM = currentPage?.BindingContext as BaseViewModelEx;


            // A null view model makes the test false != true, which is true, so back handling goes
            // on. Only an AppUpdatePopupViewModel popup in the stack swallows the press. Otherwise
            // the popup layer handles it and calls base.OnBackPressed only when no popup takes it.
            if (baseVM?.IsCurrentPopupPageInStack<AppUpdatePopupViewModel>() != true)
                Popup.SendBackPressed(() => base.OnBackPressed());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            // Both permission handlers receive every result, including request code 1 from
            // CheckAppPermissions.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Android 6 permissions handling for this app
        /// </summary>
        private void CheckAppPermissions()
        {
            // Below API level 23 there is no runtime permission dialog to show, so the method
            // returns at once.
            if (((int)Build.VERSION.SdkInt) < 23)
            {
                return;
            }
            else
            {
                if (PackageManager.CheckPermission(Manifest.Permission.ReadExternalStorage, PackageName) != Android.Content.PM.Permission.Granted
                    && PackageManager.CheckPermission(Manifest.Permission.WriteExternalStorage, PackageName) != Android.Content.PM.Permission.Granted)
                {
                    var permissions = new string[] { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };

                    RequestPermissions(permissions, 1);
                }
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Stores the new intent on the activity so later reads of Intent see the latest link,
            // not the one that first launched it.
            Intent = intent;
        }

        protected override void OnResume()
        {
            // The foreground message is published before base.OnResume runs, on every resume
            // including the first.
            Hub.Default.Publish(new ApplicationInForegroundMessage());
            base.OnResume();
        }
    }


    /// <summary>
    /// Registers itself for the lifecycle callbacks of every activity in the process and records
    /// the latest one as ActivityContext.
    /// </summary>
    [Application]
    public class MainApplication : Android.App.Application, Android.App.Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Holds the activity from the most recent create, start or resume callback; the callbacks
        /// for pause, stop and destroy leave it unchanged.
        /// </summary>
        internal static Context ActivityContext { get; private set; }

        /// <summary>
        /// Xamarin.Android uses this handle constructor to create the managed object for the Java
        /// application instance.
        /// </summary>
        public MainApplication(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {

        }

        public override void OnCreate()
        {
            base.OnCreate();

            RegisterActivityLifecycleCallbacks(this);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();

            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Android.App.Activity activity, Bundle savedInstanceState)
        {
            ActivityContext = activity;
        }

        public void OnActivityResumed(Activity activity)
        {
            // Resolves from MainActivity._container, so this works only after
            // MainActivity.OnCreate has built the container.
            var application = MainActivity._container.Resolve<IApplication>();
            application.CurrentView = activity;
            ActivityContext = activity;
        }

        public void OnActivityStarted(Android.App.Activity activity)
        {
            ActivityContext = activity;
        }

        public void OnActivityDestroyed(Android.App.Activity activity)
        {

        }

        public void OnActivityPaused(Android.App.Activity activity)
        {

        }

        public void OnActivitySaveInstanceState(Android.App.Activity activity, Bundle outState)
        {

        }

        public void OnActivityStopped(Android.App.Activity activity)
        {

        }
    }
}
