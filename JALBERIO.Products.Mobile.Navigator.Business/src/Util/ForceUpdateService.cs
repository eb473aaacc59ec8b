/*
 * Checks with the backend whether a newer app build exists and, if so, shows a blocking update
 * popup on the page currently shown. ForceAppUpdateAsync reads the platform name and store URL
 * from Preferences, asks the API at "/api/updateapp/{platform}/{version}", and then either shows
 * AppUpdatePopupViewModel or removes it. The popup receives a callback that opens the store URL in
 * an external browser. A true result means the app may carry on; false means an update is
 * required.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.AppUpdate;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public class ForceUpdateService : IAppUpdate
    {
        /// <summary>
        /// Checks whether a newer app version is available and, if so, blocks the UI
        /// with the app update popup.
        /// </summary>
        public async Task<bool> ForceAppUpdateAsync()
        {
            //1. Get the App Name and Url
            var appValues = GetPlatformAppUrlValues();

            // Without a platform name and store URL there is nothing to check, so the app is
            // allowed to continue. Item1 stays empty on platforms other than Android and iOS.
            if (string.IsNullOrWhiteSpace(appValues?.Item1) ||
                string.IsNullOrWhiteSpace(appValues?.Item2))
            {
                return true;
            }


            //2.Get App Version
            var appversion = VersionTracking.CurrentVersion;
            //3.Validate If App is latest or not
            var isNewVersionAvailable = await CheckIfNewAppVersionIsAvailable(appversion, appValues.Item1.ToLower());
            
            // The page is found through GlobalConstants.masterDetailPage, so that property must be
            // set before this runs. Without a bound view model no popup can be shown, and the
            // method returns true.
            var viewModel = this.GetTheCurrentViewModelFromStack;
            if (viewModel == null)
            {
                return true;
            }

            if (isNewVersionAvailable)
            {
                //4. Block the App and Show Popup
                BlockUIForAppUpdate(appValues.Item2, viewModel);
            }
            else
            {                
                // Removes an update popup that an earlier check may have left open.
                await viewModel.PopOffPopupPages<AppUpdatePopupViewModel>();
            }

            return !isNewVersionAvailable;
        }

        /// <summary>
        /// Yields the BindingContext of the top page in the detail NavigationPage. It is null when
        /// the detail is not a NavigationPage, the top page is not a ContentPage, or the context is
        /// not a BaseViewModelEx.
        /// </summary>
        private BaseViewModelEx GetTheCurrentViewModelFromStack
        {
            get
            {
                return (((GlobalConstants.masterDetailPage.Detail as NavigationPage)?.CurrentPage as ContentPage)?.BindingContext as BaseViewModelEx);
                                
            }
        }

        /// <summary>
        /// Returns the response body parsed as a bool. Offline, a non-success status, a timeout
        /// after 30 seconds, or a body that bool.Parse rejects (anything other than "true" or
        /// "false", ignoring case and surrounding white space) all give false.
        /// </summary>
        protected async Task<bool> Get<R>(string url, string api)
        {
            try
            {
                if (!CheckIsConnectedOrNotify())
                {
                    return false;
                }
                using (var _httpClient = new HttpClient
                {
                    BaseAddress = new Uri(url),
                    MaxResponseContentBufferSize = int.MaxValue,
                    Timeout = TimeSpan.FromSeconds(30)
                })
                {
                    var result = await _httpClient.GetAsync(api);
                    if (result.IsSuccessStatusCode)
                    {
                        return bool.Parse(await result.Content.ReadAsStringAsync());
                    }
                    return false;
                }
            }
            catch (Exception exe)
            {
                return false;
            }
        }

        private void BlockUIForAppUpdate(string appUrl, BaseViewModelEx viewModel)
        {
            // The popup calls this with true from its update command; the store URL is opened in
            // an external browser.
            Action<bool> resultAction = async result =>
            {
                if (result && !string.IsNullOrWhiteSpace(appUrl))
                {
                    await Browser.OpenAsync(appUrl, BrowserLaunchMode.External);
                }
            };

            viewModel?.ShowForceAppUpdatePopupAsync<AppUpdatePopupViewModel>(resultAction);
        }

        /// <summary>
        /// Example: on Android at version 2.4.0 the request path is "/api/updateapp/android/2.4.0".
        /// With no stored API URL the answer is false, meaning no update.
        /// </summary>
        private async Task<bool> CheckIfNewAppVersionIsAvailable(string appversion, string platform)
        {
            bool isLatest = false;
            var apiUrl = Preferences.Get(GlobalConstants.PreferenceKey.ApiUrlKey, string.Empty);
            if (string.IsNullOrWhiteSpace(apiUrl))
                return isLatest;

            var entryCheck = await Get<string>(apiUrl, $"/api/updateapp/" +
                $"{platform}/{appversion}");
            return entryCheck;
        }

        private bool CheckIsConnectedOrNotify()
        {
            if (!IsInternetConnected())
            {
                // HasNetwork is read again when the message is built, so subscribers get the state
                // at the moment of publishing.
                PubSub.Hub.Default.Publish(new InternetConnectionMessage()
                { HasNetwork = IsInternetConnected() });

                return false;
            }

            return true;
        }

        /// <summary>
        /// Item1 is the lower-cased platform name ("android" or "ios") and Item2 is the stored
        /// store URL; both stay empty on other platforms.
        /// </summary>
        private Tuple<string, string> GetPlatformAppUrlValues()
        {
            string platform = string.Empty; string url = string.Empty;
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    platform = Device.Android.ToLower();
                    url = Preferences.Get(GlobalConstants.PreferenceKey.AndroidAppUrl, string.Empty);
                    break;
                case Device.iOS:
                    platform = Device.iOS.ToLower();
                    url = Preferences.Get(GlobalConstants.PreferenceKey.IosAppUrl, string.Empty);
                    break;
            }

            return new Tuple<string, string>(platform, url);
        }

        private bool IsInternetConnected()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
