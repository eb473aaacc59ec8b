/*
 * Backs the About screen with a list of label/value rows, a tap command and an analytics hook. The
 * constructor builds four rows: app version, a support heading with an empty value, the phone
 * number and the email address. SendEmailCommand receives the tapped row and dispatches on its
 * key. The email row opens a mail composer through Launcher, and the phone row opens a dialer. All
 * other rows do nothing. OnShowScreen records a page-load event tagged with the runtime platform.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class AboutViewModel : BaseViewModelEx, ISelfRegistration
    {
        private ObservableCollection<KeyValuePair<string, string>> aboutUsItemList;
        private ICommand _sendEmailCommand;

        /// <summary>
        /// The list order is the display order. The keys are localized resource strings, and
        /// SendEmailCommand compares against those same strings, so a row's label must stay the
        /// same resource for its tap to work. Version is read from AppInfo once, here, when the row
        /// is built.
        /// </summary>
        public AboutViewModel(IBaseViewModelArgs args) : base(args)
        {
            var list = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(AppResources.RTUToolkitText, Version),
                new KeyValuePair<string, string>(AppResources.AboutPage_Support, string.Empty),
                new KeyValuePair<string, string>(AppResources.AboutPage_PhoneNumber, AppResources.AboutPage_PhoneNumberDesc),
                new KeyValuePair<string, string>(AppResources.AboutPage_Email, AppResources.AboutPage_EmailDesc)
            };
            AboutUsItemList = new ObservableCollection<KeyValuePair<string, string>>(list);
        }

        public string Version => AppInfo.VersionString;

        public string Name => AppInfo.Name;

        public ObservableCollection<KeyValuePair<string, string>> AboutUsItemList
        {
            get => aboutUsItemList;
            set
            {
                aboutUsItemList = value;
            }
        }
        /// <summary>
        /// The command is created on first read and cached through ??=, so later reads return the
        /// same instance. Taps on the version or support rows match neither branch and are ignored.
        /// </summary>
        public ICommand SendEmailCommand =>
            _sendEmailCommand ??= new Command<KeyValuePair<string, string>>(async (value) =>
            {
                if (value.Key.Equals(AppResources.AboutPage_Email))
                {
                    string subject = Uri.EscapeDataString(AppResources.SupportEmailSubject);
                    string body = Uri.EscapeDataString(AppResources.SupportEmailBody);
                    // The recipient comes from the same resource shown as the email row's value,
                    // not from value.Value.
                    string toAddress = AppResources.AboutPage_EmailDesc;
                    try
                    {
                        // The Outlook compose scheme is used only when Launcher reports it can
                        // open it and the platform is not Android. Otherwise a generic mail URI is
                        // built from the same escaped parts.
                        if (await Launcher.CanOpenAsync(GlobalConstants.DocumentConstants.MSOutlookCompose) && Device.RuntimePlatform != "Android")
                        {
                            // Subject and body are escaped before being concatenated with the
                            // address.
                            await Launcher.OpenAsync(new Uri(GlobalConstants.DocumentConstants.MSOutlookCompose + GlobalConstants.DocumentConstants.MSOutlookMailTo + toAddress + GlobalConstants.DocumentConstants.MSOutlookMailSubject + subject + GlobalConstants.DocumentConstants.MailBody + body));
                        }
                        else
                        {
                            await Launcher.OpenAsync(new Uri(GlobalConstants.DocumentConstants.MailTo + toAddress + GlobalConstants.DocumentConstants.MailSubject + subject + GlobalConstants.DocumentConstants.MailBody + body));
                        }
                    }
                    catch (Exception)
                    {
                        // No mail handler could be opened; the tap is ignored.
                    }
                }
                else if (value.Key.Equals(AppResources.AboutPage_PhoneNumber))
                {
                    try
                    {
                        // iOS dials through an IPhoneDialerService resolved from
                        // DependencyService. Other platforms use the Xamarin.Essentials
                        // PhoneDialer with the row's value.
                        if (Device.RuntimePlatform == "iOS")
                        {
                            await DependencyService.Get<IPhoneDialerService>().OpenPhoneDialer(value.Value);
                        }
                        else
                        {
                            PhoneDialer.Open(value.Value);
                        }
                    }
                    catch (Exception)
                    {
                        // A failure on either dialing path ends up here and shows the
                        // invalid-number alert instead of crashing the command.
                        await ShowAlert(AppResources.UnitContacts_InvalidNumber_Body, AppResources.Global_Ok, AppResources.UnitContacts_InvalidNumber_Title);
                    }
                }
            });

        /// <summary>
        /// The base screen logic runs first, then the About page load is tracked with the runtime
        /// platform name attached as a property.
        /// </summary>
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.AboutUsPageLoaded, new Dictionary<string, string> { { GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
        }
    }
}
