/*
 * Drives a settings page with four tabs (theme, text size, diagnostics and biometric sign-in) and
 * the actions behind them. The view supplies ThemeChangeAction and
 * HighlightBioAuthSelectedOptionAction, and the view model calls them from the theme command and
 * after a biometric change. The biometric choice is kept in secure storage as "True" or "False"
 * and changes only after BioAuthUtils reports success. The diagnostics command uploads the log
 * file through the diagnostic service and reports the file name it returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Settings;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class SettingsPageViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IDiagnosticService diagService;
        public ObservableCollection<SettingModel> SettingsList { get; set; }
        
        /// <summary>
        /// Builds a new two-entry list on each read, Yes first, then No. BiometricAuthFunction
        /// compares the chosen text against AppResources.YesText.
        /// </summary>
        public List<string> YesNoList => new List<string>
        {
            AppResources.YesText, AppResources.NoText
        };
        
        public ICommand ThemeChangedCommand     { get; set; }
        public Action<int> ThemeChangeAction    { get; set; }

        public Action HighlightBioAuthSelectedOptionAction { get; set; } 
        
        public SettingsPageViewModel(IBaseViewModelArgs args, IDiagnosticService diagService)   : base(args)
        {
            SettingsList = new ObservableCollection<SettingModel>();
            // Only the theme tab starts selected. The text size tab leaves IsTabVisible at its
            // default, while the other three set it to true.
            SettingsList.Add(new SettingModel
            {
                SettingHeader = AppResources.ThemeText,
                SettingId     = 1,
                IsSelected    = true,
                IsTabVisible  = true
            });
            SettingsList.Add(new SettingModel
            {
                SettingHeader = AppResources.TextSizeText,
                SettingId     = 2,
            });
            SettingsList.Add(new SettingModel
            {
                SettingHeader = AppResources.DiagnosticsText,
                SettingId     = 3,
                IsTabVisible = true
            });
            SettingsList.Add(new SettingModel
            {
                SettingHeader = AppResources.Biometric,
                SettingId     = 4,
                IsTabVisible = true
            });

            // The parameter is a theme id string such as "2", which becomes the int 2 for the
            // action. Nothing happens when no action is set, and a non-numeric string makes
            // Convert.ToInt32 throw.
            ThemeChangedCommand = new Command<string>((string themeId) =>
            {
                ThemeChangeAction?.Invoke(Convert.ToInt32(themeId));
            });
            this.diagService = diagService;
        }

        /// <summary>
        /// This method is async void, so callers cannot await it or observe its exceptions.
        /// </summary>
        public async void BiometricAuthFunction(string optionText)
        {
            // A missing or unparsable stored value leaves isBioAuthSet false, so choosing "No" the
            // first time counts as no change.
            bool.TryParse(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth), out var isBioAuthSet);
            var setNewValue = optionText.Equals(AppResources.YesText);
            // Choosing the option that is already stored does nothing, and the highlight callback
            // is not invoked either.
            if (!isBioAuthSet.Equals(setNewValue))
            {
                // Item1 of the result is the success flag and Item2 the message shown on failure.
                // The stored preference changes only when Item1 is true.
                var result = await BioAuthUtils.BioAuthPreference(setNewValue, false);
                if (result.Item1 & setNewValue)
                {
                    //successfully enrolled - confirm
                    await ShowAlert(AppResources.BioAuthActivationSuccess,
                                    "Ok",
                                    "Confirm");
                    // Interpolation stores the bool as "True" or "False", which bool.TryParse
                    // above reads back.
                    await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.BioMetricAuth,
                                                 $"{setNewValue}");
                }
                else if (result.Item1 & !setNewValue)
                {
                    //successfully unenrolled/disabled bio auth
                    await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.BioMetricAuth,
                                                 $"{setNewValue}");
                }
                else if (!result.Item1)
                {
                    //display some alert
                    await ShowAlert(result.Item2,
                                    "Ok",
                                    "Confirm");
                }
                //Highlight the selected option
                HighlightBioAuthSelectedOptionAction?.Invoke();
            }
        }

        /// <summary>
        /// A new command is built on each read of the property. Without a network connection it
        /// returns once ShouldProceedOrNotifyIfNoNetwork has given its notice.
        /// </summary>
        public ICommand DiagnosticCommand => new Command(async () =>
        {
            if (!ShouldProceedOrNotifyIfNoNetwork())
            {
                return;
            }
            using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
            {
                string fileNameFromServer = await diagService.UploadLogFileAsync();
                // A null or blank file name from the upload counts as a failed upload.
                if (!string.IsNullOrWhiteSpace(fileNameFromServer))
                {
                    await ShowAlert(AppResources.SettingsPage_DiagnosticSuccessMsg + fileNameFromServer,
                        "Ok",
                        "Confirm");
                }
                else
                {
                    await ShowAlert(AppResources.SettingsPage_DiagnosticUploadFailureMsg,
                        "Ok",
                        "Confirm");
                }
            }
        });

        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            // Records the page load together with the runtime platform name.
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.SettingsPageLoaded, new Dictionary<string, string>
            {
                {GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform}
            });
        }
    }
}
