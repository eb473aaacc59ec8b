using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Droid;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using Navigator.Backend;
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
    /// Issue 11: sign in, sign out, biometric sign-in and forgot password, from the launcher against
    /// the backend stand-in (in-process on a free port; the app's "APIUrl" is pointed at it).
    /// </summary>
    [Collection("App")]
    public class SignInTest
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        const string User = "tech@navigator.example";

        [Fact]
        public async Task SignInFromTheDrawerKeepsTheTokenAndReturnsHome_BlankOfflineAndRefusedDoNot()
        {
            await RunAsync(async host =>
            {
                Assert.Equal(AppResources.Global_Login, await OpenDrawerAsync(host));
                await TapAsync(host, () => ((TapGestureRecognizer)((View)MenuLoginText(host).Parent).GestureRecognizers[0]).Command);
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is LoginPage, Wait));

                await TapLoginAsync(host);
                Assert.True(await host.WaitForAsync(() => Shown(host, AppResources.UserNameEmptyValidationMessage), Wait));
                await TypeAsync(host, User, string.Empty);
                await TapLoginAsync(host);
                Assert.True(await host.WaitForAsync(() => Shown(host, AppResources.PasswordValidationMessage), Wait));
                await TypeAsync(host, User, "secret");
                var toasts = ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count;
                Connectivity.NetworkAccess = NetworkAccess.None;
                await TapLoginAsync(host);
                Connectivity.NetworkAccess = NetworkAccess.Internet;
                Assert.Contains(AppResources.NoInternetAccess_Msg, ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Skip(toasts));
                var apiUrl = Preferences.Get("APIUrl", null);
                Preferences.Set("APIUrl", "http://127.0.0.1:9/");
                await TapLoginAsync(host);
                Assert.True(await host.WaitForAsync(() => Shown(host, AppResources.LoginFailedMessage), Wait));
                Preferences.Set("APIUrl", apiUrl);
                Assert.True(host.CurrentPage is LoginPage);
                Assert.Null(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token));

                await SignInAsync(host, AppResources.NoText);

                Assert.StartsWith("nav.", await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token));
                Assert.True(Shown(host, AppResources.DoYouWantAuth));
                Assert.True(Shown(host, AppResources.BioAuthActivateFromSettings));
                Assert.Equal(SVGResources.LogoutIcon, await SignInIconTextAsync(host));
                Assert.Equal(AppResources.Global_Logout, await OpenDrawerAsync(host));
            });
        }

        [Fact]
        public async Task SignOutAfterConfirmationClearsTheTokenButKeepsUserDetailsAndBiometricChoice()
        {
            await RunAsync(async host =>
            {
                await SignInAsync(host, AppResources.NoText);
                HostScreen.Answer(false);
                await TapSignInIconAsync(host);
                Assert.True(await host.WaitForAsync(() => Shown(host, AppResources.LogoutConfirmationMessage), Wait));
                Assert.True(await SignedInAsync(host));

                await SignOutAsync(host);

                Assert.Equal(AppResources.Global_Login, await OpenDrawerAsync(host));
                Assert.Null(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token));
                Assert.Contains(User, await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.UserPrefDetails));
                Assert.Equal("False", await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth));
                Assert.True(host.CurrentPage is HomePage);
            });
        }

        [Fact]
        public async Task BiometricOnInSettingsSignsInWithTheStoredTokenAfterTheFingerprintNotAfterARefusal_AndTurnsOff()
        {
            var fingerprint = (StandInFingerprint)CrossFingerprint.Current;
            fingerprint.IsAvailable = true;
            try
            {
                await RunAsync(async host =>
                {
                    await host.RunOnMainAsync(() => ((HomeViewModel)host.CurrentPage.BindingContext).SettingsCommand.Execute(null));
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is SettingsPage, Wait));
                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    HostScreen.Answer(AppResources.YesText);
                    await host.RunOnMainAsync(() => ((IButtonController)BioAuthButton(host, AppResources.YesText)).SendClicked());
                    Assert.True(await host.WaitForAsync(() => Shown(host, AppResources.BioAuthActivationSuccess), Wait));
                    Assert.True(await host.WaitForAsync(() => SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth).Result == "True", Wait));
                    await host.PressBackAsync();
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage, Wait));

                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    await SignInAsync(host, AppResources.YesText);
                    var token = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token);
                    await SignOutAsync(host);

                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    await TapSignInIconAsync(host);
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage && SignedIn(host) && fingerprint.Answers.Count == 0, Wait));
                    Assert.Equal(token, await host.RunOnMainAsync(() => ((BaseViewModelEx)host.CurrentPage.BindingContext).Currentsession.Token));
                    await SignOutAsync(host);

                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Failed);
                    await TapSignInIconAsync(host);
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is LoginPage && fingerprint.Answers.Count == 0, Wait));
                    await Task.Delay(500);
                    Assert.True(host.CurrentPage is LoginPage);
                    Assert.False(await SignedInAsync(host));

                    await host.PressBackAsync();
                    await host.WaitForAsync(() => host.CurrentPage is HomePage, Wait);
                    await host.RunOnMainAsync(() => ((HomeViewModel)host.CurrentPage.BindingContext).SettingsCommand.Execute(null));
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is SettingsPage, Wait));
                    Answer(fingerprint, FingerprintAuthenticationResultStatus.Succeeded);
                    await host.RunOnMainAsync(() => ((IButtonController)BioAuthButton(host, AppResources.NoText)).SendClicked());
                    Assert.True(await host.WaitForAsync(() => SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth).Result == "False", Wait));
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
            await RunAsync(async host =>
            {
                await TapSignInIconAsync(host);
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is LoginPage, Wait));
                DeviceHandoff.Clear();

                await host.RunOnMainAsync(() =>
                {
                    var label = Descendants<Label>(host.CurrentPage).Single(l => l.Text == AppResources.LoginForgotPassword);
                    ((TapGestureRecognizer)label.GestureRecognizers[0]).Command.Execute(null);
                });

                Assert.True(await host.WaitForAsync(() => DeviceHandoff.Requests.Count > 0, Wait));
                Assert.Equal("Launcher: " + Preferences.Get("ForgotPasswordURL", null), DeviceHandoff.Requests.Single());
            });
        }

        int _dialogs;

        bool Shown(NavigatorHost host, string text) => host.Dialogs.Skip(_dialogs).Any(d => d.Contains(text));

        async Task RunAsync(Func<NavigatorHost, Task> job)
        {
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-j11-" + Guid.NewGuid().ToString("N")));
            // What a new process starts with: no token in memory (the session is process-wide).
            GlobalConstants.LoginToken = null;
            ((QRSession)typeof(MainActivity).GetField("_sessionInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Token = null;
            await using var backend = BackendServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await backend.StartAsync();
            var host = await NavigatorHost.StartAsync();
            try
            {
                Preferences.Set("APIUrl", backend.Urls.First() + "/");
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage, Wait));
                _dialogs = host.Dialogs.Count;
                await job(host);
                Assert.Empty(host.Errors);
            }
            finally
            {
                host.Stop();
                GlobalConstants.LoginToken = null;
                await backend.StopAsync();
            }
        }

        /// <summary>
        /// From Home: the sign-in icon, user name and password, remember me, Login; answers the
        /// biometric offer with <paramref name="offerAnswer"/> and waits for Home signed in.
        /// </summary>
        static async Task SignInAsync(NavigatorHost host, string offerAnswer)
        {
            if (!(host.CurrentPage is LoginPage))
            {
                await TapSignInIconAsync(host);
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is LoginPage, Wait));
            }
            await TypeAsync(host, User, "secret");
            await host.RunOnMainAsync(() => Descendants<CheckBox>(host.CurrentPage).Single().IsChecked = true);
            HostScreen.Answer(offerAnswer);
            await TapLoginAsync(host);
            Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage && SignedIn(host), Wait));
        }

        static async Task SignOutAsync(NavigatorHost host)
        {
            HostScreen.Answer(true);
            await TapSignInIconAsync(host);
            Assert.True(await host.WaitForAsync(() => !SignedIn(host) && SignInIconText(host) == SVGResources.LoginIcon, Wait));
        }

        static void Answer(StandInFingerprint fingerprint, FingerprintAuthenticationResultStatus status)
        {
            lock (fingerprint.Answers)
                fingerprint.Answers.Enqueue(new FingerprintAuthenticationResult { Status = status });
        }

        static Task TypeAsync(NavigatorHost host, string userName, string password) => host.RunOnMainAsync(() =>
        {
            var entries = Descendants<EntryControl>(host.CurrentPage).Select(c => Descendants<Entry>(c).Single()).ToList();
            entries[0].Text = userName;
            entries[1].Text = password;
        });

        static Task TapLoginAsync(NavigatorHost host) => TapAsync(host, () => Descendants<Button>(host.CurrentPage).Single(b => b.Text == AppResources.Login).Command);

        static Task TapSignInIconAsync(NavigatorHost host) => TapAsync(host, () => ((TapGestureRecognizer)SignInIcon(host).GestureRecognizers[0]).Command);

        /// <summary>
        /// Taps once the command is ready again, as a user can only after the last dialog closed.
        /// </summary>
        static async Task TapAsync(NavigatorHost host, Func<System.Windows.Input.ICommand> command)
        {
            Assert.True(await host.WaitForAsync(() => command().CanExecute(null), Wait));
            await host.RunOnMainAsync(() => command().Execute(null));
        }

        static Label SignInIcon(NavigatorHost host) =>
            Descendants<Label>(NavigationPage.GetTitleView(host.CurrentPage)).Single(l => l.GestureRecognizers.Count > 0);

        /// <summary>
        /// Opens the drawer (a swipe) and reads the sign-in text of its footer.
        /// </summary>
        static Task<string> OpenDrawerAsync(NavigatorHost host) => host.RunOnMainAsync(() =>
        {
            ((FlyoutPage)Application.Current.MainPage).IsPresented = true;
            return MenuLoginText(host).Text;
        });

        static Label MenuLoginText(NavigatorHost host) =>
            ((FlyoutPage)Application.Current.MainPage).Flyout.FindByName<Label>("loginTextLabel");

        static string SignInIconText(NavigatorHost host) => SignInIcon(host).Text;

        static Task<string> SignInIconTextAsync(NavigatorHost host) => host.RunOnMainAsync(() => SignInIconText(host));

        static bool SignedIn(NavigatorHost host) => ((BaseViewModelEx)host.CurrentPage.BindingContext).Currentsession.IsLoggedIn;

        static Task<bool> SignedInAsync(NavigatorHost host) => host.RunOnMainAsync(() => SignedIn(host));

        static Button BioAuthButton(NavigatorHost host, string text) =>
            host.CurrentPage.FindByName<StackLayout>("stkBioAuth").Children.OfType<Button>().Single(b => b.Text == text);

    }
}
