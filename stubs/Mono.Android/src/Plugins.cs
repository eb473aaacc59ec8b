// Stands in for the Android halves of the plugins that the Android head (008) initialises, on a
// host with no device: their Init calls have nothing to set up beyond what is recorded here.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Rg.Plugins.Popup.Services;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        // No dialog is shown on this host, so no permission request waits for an answer.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }

        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        sealed class CurrentActivityImplementation : ICurrentActivity
        {
            public Activity Activity { get; set; }

            public void Init(Activity activity, Bundle bundle)
            {
                Activity = activity;
            }
        }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context, Bundle bundle)
        {
        }

        /// <summary>
        /// The top popup takes the back press and closes unless it handles it itself; with no
        /// popup open the activity's own handling runs.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (top == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            if (!top.SendBackButtonPressed())
                _ = PopupNavigation.Instance.RemovePageAsync(top);
            return true;
        }
    }
}

namespace Sharpnado.Presentation.Forms.Droid
{
    public static class SharpnadoInitializer
    {
        public static void Initialize(bool enableLogging = false, bool enableDebugLogging = false)
        {
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }

        public static void InitImageViewHandler()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace LabelHtml.Forms.Plugin.Droid
{
    public class HtmlLabelRenderer
    {
        public static void Initialize()
        {
        }
    }
}
