/*
 * Decides whether biometric sign-in can be used on the current platform, runs the platform prompt
 * through the fingerprint plugin, and keeps the user's opt-in choice and sign-in details in
 * SecureStorage. BioAuthPreference is the opt-in flow: it asks the user, checks availability with
 * CheckIfAuthIsAvailable, makes one AuthenticateAsync attempt, and can persist the outcome as
 * "True"/"False". IsBiometricAuthSuccess is the unlock check and records its outcome in
 * NeedToAuthenticate. Both prompt paths share the static conf object. SaveUserDetails and
 * GetUserDetails write and read one JSON-encoded AuthenticationModel under a single storage key.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Settings;
using Newtonsoft.Json;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public static class BioAuthUtils
    {
        /// <summary>
        /// Set only by IsBiometricAuthSuccess, to the inverse of the last prompt's Authenticated
        /// flag; it stays false until that method has run a prompt.
        /// </summary>
        public static bool NeedToAuthenticate { get; private set; }

        /// <summary>
        /// Returns (usable, message); the message starts as the unknown-error text and is replaced
        /// only when a specific reason is found, so on success it is not meaningful. On platforms
        /// other than Android and iOS the result is (false, unknown error).
        /// </summary>
        private static async Task<Tuple<bool, string>> CheckIfAuthIsAvailable()
        {
            var canGoForBioAuth = false;
            var message = AppResources.BioAuthUnknownError;
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android the platform service reports a flag plus a BiometricAuthEnum reason,
                // and each reason is turned into its own localized message.
                var result = DependencyService.Get<IBiometricAuthentication>()?.GetBiometricStatus();
                canGoForBioAuth = result.Item1;
                if (!result.Item1)
                {
                    switch (result.Item2)
                    {
                        case BiometricAuthEnum.KeyguardNotSecured:
                            message = AppResources.KeyguardNotSecured;
                            break;
                        case BiometricAuthEnum.UserNotEnrolled:
                            message = AppResources.UserNotEnrolled;
                            break;
                        case BiometricAuthEnum.NoPermissionForBiometric:
                            message = AppResources.NoPermissionForBiometric;
                            break;
                        case BiometricAuthEnum.DoNotSupportBiometric:
                            message = AppResources.DoNotSupportBiometric;
                            break;
                        default:
                            message = AppResources.BioAuthUnknownError;
                            break;

                    }
                }
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS only Fingerprint or Face counts as usable; None gives the "not available"
                // text, and any other type leaves usable false with the unknown-error text.
                var authType = await CrossFingerprint.Current.GetAuthenticationTypeAsync();
                if (authType != AuthenticationType.None)
                {
                    canGoForBioAuth = authType == AuthenticationType.Fingerprint || authType == AuthenticationType.Face;
                }
                else
                {
                    if (authType == AuthenticationType.None)
                    {
                        message = AppResources.iOSBioAuthNotAvailable;
                    }
                }
            }

            return new Tuple<bool, string>(canGoForBioAuth, message);
        }

        /// <summary>
        /// askPref false skips the action sheet and behaves as if Yes was chosen; savePref false
        /// leaves the stored flag unchanged. Returns the resulting opt-in flag plus a message for
        /// the user.
        /// </summary>
        public async static Task<Tuple<bool, string>> BioAuthPreference(bool askPref = true, bool savePref = true)
        {
            // A missing or unparseable stored value leaves the flag false, so it starts as "not
            // opted in".
            Boolean.TryParse(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth),
                out var ShouldAskForBiometricAuthentication);

            var message = AppResources.BioAuthActivationFailed;

            // The cancel button is string.Empty. Any answer that is neither No nor Yes matches no
            // case below, so the stored flag is kept and the message stays "activation failed".
            var result = askPref ?
               await Application.Current.MainPage.DisplayActionSheet(AppResources.DoYouWantAuth,
                                string.Empty, null,
                                  AppResources.NoText,
                                  AppResources.YesText)
               : AppResources.YesText;

            switch (result)
            {
                case string value when value.Equals(AppResources.NoText):
                    ShouldAskForBiometricAuthentication = false;
                    message = AppResources.BioAuthActivateFromSettings;
                    break;
                case string val when val.Equals(AppResources.YesText):
                    var canGoForBioAuth = await CheckIfAuthIsAvailable();
                    if (canGoForBioAuth.Item1)
                    {
                        var status = await AuthenticateAsync();
                        // A null result counts as not authenticated.
                        ShouldAskForBiometricAuthentication = status?.Authenticated ?? false;
                        // The success message is set only when the user was asked. With askPref
                        // false a successful prompt still returns true with the "activation
                        // failed" text, so callers should read Item1 rather than the message.
                        if (askPref & ShouldAskForBiometricAuthentication)
                        {
                            message = AppResources.BioAuthActivationSuccess;
                        }
                        break;
                    }
                    // Availability failed, so the platform-specific reason from
                    // CheckIfAuthIsAvailable becomes the message and the flag stays at its stored
                    // value.
                    message = canGoForBioAuth.Item2;
                    break;
            }

            if (savePref)
            {
                await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.BioMetricAuth,
                    ShouldAskForBiometricAuthentication.ToString());
            }

            return new Tuple<bool, string>(ShouldAskForBiometricAuthentication, message);
        }

        /// <summary>
        /// Null arguments are stored as empty strings, and the JSON replaces any earlier entry
        /// under the same key.
        /// </summary>
        internal async static Task SaveUserDetails(string userName, string password, string token)
        {
            var userDetails = new AuthenticationModel()
            {
                Username = userName ?? string.Empty,
                Password = password ?? string.Empty,
                Token = token ?? string.Empty
            };

            var serializeContent = JsonConvert.SerializeObject(userDetails);

            await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.UserPrefDetails,
                                          serializeContent);
        }

        /// <summary>
        /// Returns null when nothing is stored or when the JSON deserializes to null.
        /// </summary>
        internal async static Task<AuthenticationModel> GetUserDetails()
        {
            AuthenticationModel resultModel = null;

            var serializeData = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.UserPrefDetails);

            if (serializeData != null)
            {
                var deSerializedModel =
           JsonConvert.DeserializeObject<AuthenticationModel>(serializeData);

                if (!string.IsNullOrEmpty(serializeData) && deSerializedModel != null)
                {
                    return deSerializedModel;
                }
            }

            return resultModel;
        }

        public async static Task<FingerprintAuthenticationResult> AuthenticateAsync()
        {
            return await CrossFingerprint.Current.AuthenticateAsync(conf);
        }

        /// <summary>
        /// Shared by every prompt in this class. Alternative authentication, such as a device
        /// passcode, is allowed only on iOS.
        /// </summary>
        public static AuthenticationRequestConfiguration conf = new AuthenticationRequestConfiguration(AppResources.Biometric, AppResources.AuthenticateConfigText)
        {
            AllowAlternativeAuthentication = Device.RuntimePlatform == Device.iOS,
            CancelTitle = AppResources.Global_Cancel
        };

        /// <summary>
        /// When the plugin reports no biometrics (alternatives allowed), returns false without
        /// prompting and leaves NeedToAuthenticate unchanged.
        /// </summary>
        public async static Task<bool> IsBiometricAuthSuccess()
        {
            var authResultAsync = false;
        
            if (await CrossFingerprint.Current.IsAvailableAsync(true))
            {
                var result = await AuthenticateAsync();
                NeedToAuthenticate = !result.Authenticated;
                authResultAsync = result.Authenticated;
                if (!result.Authenticated)
                {
                    // Denied, Canceled and Failed all start a new prompt through a recursive call,
                    // so the user is prompted again until a success or a different status; that
                    // call's result becomes the return value.
                    if (result.Status == FingerprintAuthenticationResultStatus.Denied 
                        || result.Status == FingerprintAuthenticationResultStatus.Canceled
                        ||result.Status==FingerprintAuthenticationResultStatus.Failed)
                    {
                      
                        authResultAsync = await IsBiometricAuthSuccess();
                    }
                }
            }
                
            return authResultAsync;
        }
    }
}
