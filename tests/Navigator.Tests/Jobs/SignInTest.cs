/*
 * Exercises sign-in and sign-out end to end: the drawer and title-bar icons that open the login
 * page, validation, offline and failed logins, and the token and settings kept in SecureStorage.
 * It also covers the biometric offer, fingerprint sign-in and the forgot-password link. Dialog
 * answers are queued with HostScreen.Answer, and fingerprint results with Answer, before the tap
 * that raises the prompt. Helpers at the end perform a remembered sign-in, a confirmed sign-out,
 * and reads of the drawer and session state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using Navigator.Launcher;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Plugin.Toast;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// Sign in, sign out, biometric sign-in and forgot password, from the launcher against
    /// the backend stand-in (in-process on a free port; the app's "APIUrl" is pointed at it).
    /// </summary>
    [Collection("App")]
    public class SignInTest
    {
        [Fact]
        public async Task SignInFromTheDrawerKeepsTheTokenAndReturnsHome_BlankOfflineAndRefusedDoNot()
        {
            await AppRun.RunAsync(async run =>
            {
                // At the start the user is signed out, so the drawer footer reads Global_Login.
                // The footer's parent view holds the tap recognizer that opens the login page.
                Assert.Equal(AppResources.Global_Login, await OpenDrawerAsync(run.Host));
                await run.TapAsync(() => ((TapGestureRecognizer)((View)MenuLoginText(run.Host).Parent).GestureRecognizers[0]).Command);
                await run.Until(() => run.Host.CurrentPage is LoginPage);

                // An empty form fails on the user name first. Once a user name is typed, an empty
                // password brings up the password message instead.
                await run.TapLoginAsync();
                await run.Until(() => run.Shown(AppResources.UserNameEmptyValidationMessage));
                await run.TypeAsync(AppRun.User, string.Empty);
                await run.TapLoginAsync();
                await run.Until(() => run.Shown(AppResources.PasswordValidationMessage));
                await run.TypeAsync(AppRun.User, "secret");
                // Offline, the login must raise the no-internet toast. Connectivity is restored
                // right after the tap so the next attempt runs online, and only toasts newer than
                // the saved count are checked.
                var toasts = ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count;
                Connectivity.NetworkAccess = NetworkAccess.None;
                await run.TapLoginAsync();
                Connectivity.NetworkAccess = NetworkAccess.Internet;
                Assert.Contains(AppResources.NoInternetAccess_Msg, ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Skip(toasts));
                // Pointing APIUrl at this local address must make the login fail with
                // LoginFailedMessage. The saved value is then put back, so the real sign-in below
                // reaches this run's backend.
                var apiUrl = Preferences.Get("APIUrl", null);
                Preferences.Set("APIUrl", "http://127.0.0.1:9/");
                await run.TapLoginAsync();
                await run.Until(() => run.Shown(AppResources.LoginFailedMessage));
                Preferences.Set("APIUrl", apiUrl);
                Assert.True(run.Host.CurrentPage is LoginPage);
                // None of the failed attempts may have stored a token.
                Assert.Null(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token));

                // Declining the biometric offer must still sign in and store a token starting with
                // "nav.".
                await SignInAsync(run, AppResources.NoText);

                Assert.StartsWith("nav.", await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token));
                // Both the biometric offer and, after No, the hint to turn it on from settings
                // must have been shown.
                Assert.True(run.Shown(AppResources.DoYouWantAuth));
                Assert.True(run.Shown(AppResources.BioAuthActivateFromSettings));
                // Once signed in, the title icon must show the logout glyph and the drawer footer
                // must read Global_Logout.
                Assert.Equal(SVGResources.LogoutIcon, await run.Main(() => run.SignInIcon().Text));
                Assert.Equal(AppResources.Global_Logout, await OpenDrawerAsync(run.Host));
            });
        }

        [Fact]
        public async Task SignOutAfterConfirmationClearsTheTokenButKeepsUserDetailsAndBiometricChoice()
        {
            await AppRun.RunAsync(async run =>
            {
                await SignInAsync(run, AppResources.NoText);
                // Home shown again by the device back (not the navigator) still follows the sign-out.
                await run.Main(() => ((HomeViewModel)run.Host.CurrentPage.BindingContext).SettingsCommand.Execute(null));
                await run.PageAsync<SettingsPage>();
                await run.Host.PressBackAsync();
                await run.PageAsync<HomePage>();
                // False answers the logout confirmation with No, so after the message is shown the
                // session must still be signed in.
                HostScreen.Answer(false);
                await TapSignInIconAsync(run);
                await run.Until(() => run.Shown(AppResources.LogoutConfirmationMessage));
                Assert.True(await SignedInAsync(run.Host));

                // A confirmed sign-out removes the token but keeps the user details saved by
                // remember me, and it keeps the "False" biometric choice from the declined offer.
                await SignOutAsync(run);

                Assert.Equal(AppResources.Global_Login, await OpenDrawerAsync(run.Host));
                Assert.Null(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token));
                Assert.Contains(AppRun.User, await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.UserPrefDetails));
                Assert.Equal("False", await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth));
                Assert.True(run.Host.CurrentPage is HomePage);
            });
        }

        [Fact]
        public async Task BiometricOnInSettingsSignsInWithTheStoredTokenAfterTheFingerprintNotAfterARefusal_AndTurnsOff()
        {
            // CrossFingerprint.Current is shared by the whole process, so its availability and any
            // unused answers are reset in finally.
            var fingerprint = (StandInFingerprint)CrossFingerprint.Current;
            fingerprint.IsAvailable = true;
            try
            {
                await AppRun.RunAsync(async run =>
                {
                    await run.Main(() => ((HomeViewModel)run.Host.CurrentPage.BindingContext).SettingsCommand.Execute(null));
                    await run.Until(() => run.Host.CurrentPage is SettingsPage);
                    // Turning biometrics on needs a successful fingerprint and a Yes to the
                    // prompt, and both are queued before the click.
                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    HostScreen.Answer(AppResources.YesText);
                    await run.Main(() => ((IButtonController)BioAuthButton(run.Host, AppResources.YesText)).SendClicked());
                    await run.Until(() => run.Shown(AppResources.BioAuthActivationSuccess));
                    // The polling condition reads SecureStorage synchronously through Result.
                    await run.Until(() => SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth).Result == "True");
                    await run.Host.PressBackAsync();
                    await run.Until(() => run.Host.CurrentPage is HomePage);

                    // This sign-in uses the password with Yes to the offer. The token stored here
                    // is the one the fingerprint sign-in must restore later.
                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    await SignInAsync(run, AppResources.YesText);
                    var token = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token);
                    await SignOutAsync(run);

                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    await TapSignInIconAsync(run);
                    // An empty answer queue shows the fingerprint prompt has run. The session
                    // token must then equal the token stored at the password sign-in.
                    await run.Until(() => run.Host.CurrentPage is HomePage && SignedIn(run.Host) && fingerprint.Answers.Count == 0);
                    Assert.Equal(token, await run.Main(() => ((BaseViewModelEx)run.Host.CurrentPage.BindingContext).Currentsession.Token));
                    await SignOutAsync(run);

                    // A failed fingerprint must fall back to the login page. The half-second pause
                    // checks that the app does not leave that page by itself, and the session must
                    // stay signed out.
                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Failed);
                    await TapSignInIconAsync(run);
                    await run.Until(() => run.Host.CurrentPage is LoginPage && fingerprint.Answers.Count == 0);
                    await Task.Delay(500);
                    Assert.True(run.Host.CurrentPage is LoginPage);
                    Assert.False(await SignedInAsync(run.Host));

                    await run.Host.PressBackAsync();
                    await run.Until(() => run.Host.CurrentPage is HomePage);
                    await run.Main(() => ((HomeViewModel)run.Host.CurrentPage.BindingContext).SettingsCommand.Execute(null));
                    await run.Until(() => run.Host.CurrentPage is SettingsPage);
                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    // Clicking No in settings must set the stored flag back to "False"; the queued
                    // fingerprint result is cleared in finally if it is not used.
                    await run.Main(() => ((IButtonController)BioAuthButton(run.Host, AppResources.NoText)).SendClicked());
                    await run.Until(() => SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth).Result == "False");
                });
            }
            finally
            {
                fingerprint.IsAvailable = false;
                fingerprint.Answers.Clear();
            }
        }

        [Fact]
        public async Task ForgotPasswordOpensTheConfiguredPageInTheBrowser()
        {
            await AppRun.RunAsync(async run =>
            {
                await TapSignInIconAsync(run);
                await run.Until(() => run.Host.CurrentPage is LoginPage);
                // Requests made during start-up are cleared, so the forgot-password launch is the
                // only one recorded.
                DeviceHandoff.Clear();

                await run.Main(() =>
                {
                    var label = Descendants<Label>(run.Host.CurrentPage).Single(l => l.Text == AppResources.LoginForgotPassword);
                    ((TapGestureRecognizer)label.GestureRecognizers[0]).Command.Execute(null);
                });

                await run.Until(() => DeviceHandoff.Requests.Count > 0);
                // The launcher must receive the ForgotPasswordURL preference unchanged, and no
                // other request.
                Assert.Equal("Launcher: " + Preferences.Get("ForgotPasswordURL", null), DeviceHandoff.Requests.Single());
            });
        }

        static async Task SignInAsync(AppRun run, string offerAnswer)
        {
            // Remember me is ticked, and the login page is opened from the title icon if it is not
            // already shown. The wait also requires the session to report signed in.
            await run.SignInAsync(offerAnswer, remember: true, fromIcon: true);
            await run.Until(() => run.Host.CurrentPage is HomePage && SignedIn(run.Host));
        }

        static async Task SignOutAsync(AppRun run)
        {
            // True answers the logout confirmation. The wait needs both the session signed out and
            // the login glyph back on the icon.
            HostScreen.Answer(true);
            await TapSignInIconAsync(run);
            await run.Until(() => !SignedIn(run.Host) && run.SignInIcon().Text == SVGResources.LoginIcon);
        }

        /// <summary>
        /// TapAsync waits until the icon's command can execute before running it.
        /// </summary>
        static Task TapSignInIconAsync(AppRun run) => run.TapAsync(() => ((TapGestureRecognizer)run.SignInIcon().GestureRecognizers[0]).Command);

        static void Answer(StandInFingerprint fingerprint, FingerprintAuthenticationResultStatus status)
        {
            // Answers are enqueued in order, one for each prompt, while holding the queue's lock.
            lock (fingerprint.Answers)
                fingerprint.Answers.Enqueue(new FingerprintAuthenticationResult { Status = status });
        }

        /// <summary>
        /// Opens the drawer (a swipe) and reads the sign-in text of its footer.
        /// </summary>
        static Task<string> OpenDrawerAsync(NavigatorHost host) => host.RunOnMainAsync(() =>
        {
            ((FlyoutPage)Application.Current.MainPage).IsPresented = true;
            // The label is read in the same main-thread call that presents the drawer.
            return MenuLoginText(host).Text;
        });

        static Label MenuLoginText(NavigatorHost host) =>
            ((FlyoutPage)Application.Current.MainPage).Flyout.FindByName<Label>("loginTextLabel");

        /// <summary>
        /// The cast throws if the current page's binding context is not a BaseViewModelEx.
        /// SignedInAsync runs the same read on the main thread.
        /// </summary>
        static bool SignedIn(NavigatorHost host) => ((BaseViewModelEx)host.CurrentPage.BindingContext).Currentsession.IsLoggedIn;

        static Task<bool> SignedInAsync(NavigatorHost host) => host.RunOnMainAsync(() => SignedIn(host));

        /// <summary>
        /// Single fails if stkBioAuth holds no button with this text, or more than one.
        /// </summary>
        static Button BioAuthButton(NavigatorHost host, string text) =>
            host.CurrentPage.FindByName<StackLayout>("stkBioAuth").Children.OfType<Button>().Single(b => b.Text == text);
    }
}
