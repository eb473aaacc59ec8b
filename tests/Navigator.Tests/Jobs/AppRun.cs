using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Droid;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch;
using Microsoft.AspNetCore.Builder;
using Navigator.Backend;
using Navigator.Launcher;
using PubSub;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// One run of a job test: a fresh data folder, the backend stand-in in-process (on a free port
    /// unless the start's own calls must reach it), and the app started from the launcher as a new
    /// process starts it, signed out, up to Home.
    /// </summary>
    sealed class AppRun
    {
        public const string User = "tech@navigator.example";

        static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        readonly int _dialogs = HostScreen.Dialogs.Count;
        readonly int _errors = HostScreen.Errors.Count;

        public string Store { get; } = Path.Combine(Path.GetTempPath(), "navigator-job-" + Guid.NewGuid().ToString("N"));

        public string BackendDir => Path.Combine(Store, "backend");

        public WebApplication Backend { get; private set; }

        public NavigatorHost Host { get; private set; }

        public string BackendUrl => Backend.Urls.First() + "/";

        /// <summary>Alerts and errors of this run only (the host's lists span the process).</summary>
        public IEnumerable<string> Dialogs => HostScreen.Dialogs.Skip(_dialogs);

        public IEnumerable<Exception> Errors => HostScreen.Errors.Skip(_errors);

        public string Log => "On " + Host.CurrentPage?.GetType().Name + "\nDialogs: " + string.Join("\n", Dialogs) + "\nErrors: " + string.Join("\n", Errors);

        /// <summary>
        /// Runs the job on a new run and fails it on any error the host caught.
        /// </summary>
        public static async Task RunAsync(Func<AppRun, Task> job, string backendUrl = "http://127.0.0.1:0")
        {
            var run = new AppRun();
            try
            {
                Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(run.Store, "app"));
                Environment.SetEnvironmentVariable("BACKEND_DATA_DIR", run.BackendDir);
                run.Backend = BackendServer.Create(new[] { "--urls", backendUrl });
                await run.Backend.StartAsync();
                DeviceHandoff.Clear();
                await run.StartAppAsync();
                await job(run);
                Assert.Empty(run.Errors);
            }
            finally
            {
                run.Host?.Stop();
                if (run.Backend != null)
                    await run.Backend.DisposeAsync();
            }
        }

        /// <summary>
        /// What a new process starts with: no token in memory and none of the earlier apps'
        /// foreground subscriptions (the session and the message hub are process-wide).
        /// </summary>
        public static void NewProcess()
        {
            GlobalConstants.LoginToken = null;
            ((QRSession)typeof(MainActivity).GetField("_sessionInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Token = null;
            var handlers = (IList)typeof(Hub).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Hub.Default);
            lock (handlers)
                foreach (var handler in handlers.Cast<object>().Where(h => (Type)h.GetType().GetProperty("Type").GetValue(h) == typeof(ApplicationInForegroundMessage)).ToList())
                    handlers.Remove(handler);
        }

        /// <summary>
        /// Starts the app as a new process; its URLs, which AppConfig.json filled at the start,
        /// point at this run's backend.
        /// </summary>
        public async Task StartAppAsync()
        {
            NewProcess();
            Host = await NavigatorHost.StartAsync();
            Preferences.Set("APIUrl", BackendUrl);
            Preferences.Set("ChartsUrl", BackendUrl);
            await PageAsync<HomePage>();
        }

        public Task<T> Main<T>(Func<T> func) => Host.RunOnMainAsync(func);

        public Task Main(Action action) => Host.RunOnMainAsync(action);

        public T Vm<T>() => (T)Host.CurrentPage.BindingContext;

        public Task<bool> WaitFor(Func<bool> condition) => Host.WaitForAsync(condition, Wait);

        /// <summary>
        /// Waits for the condition; on timeout fails with what the screen went through.
        /// </summary>
        public async Task Until(Func<bool> condition)
        {
            Assert.True(await WaitFor(condition), Log);
        }

        public async Task<T> PageAsync<T>() where T : Page
        {
            Assert.True(await WaitFor(() => Host.CurrentPage is T), typeof(T).Name + " not shown; " + Log);
            return (T)Host.CurrentPage;
        }

        public bool Shown(string text) => Dialogs.Any(d => d.Contains(text));

        public Task AlertAsync(string text) => Until(() => Shown(text));

        /// <summary>
        /// Taps a tile as a finger would: the tile list's selection changes.
        /// </summary>
        public Task TapTileAsync(Element scope, string tiles, Func<GenericListItem, bool> tile) => Main(() =>
        {
            var control = (TilesControl)scope.FindByName(tiles);
            ((CollectionView)control.FindByName("TileList")).SelectedItem = control.TilesItemsSource.Cast<GenericListItem>().Single(tile);
        });

        public Task TapTileAsync(Element scope, string tiles, string title) => TapTileAsync(scope, tiles, t => t.Title == title);

        public async Task HomeTileAsync(MenuListItemEnum tile) => await TapTileAsync(await PageAsync<HomePage>(), "TileControl", t => t.MenuItemEnum == tile);

        /// <summary>
        /// From Home or the unit search: types the serial number, taps Find and waits for the
        /// unit's home with its documents loaded.
        /// </summary>
        public async Task<ProductHomePage> OpenUnitAsync(string serial = "W2K1234567")
        {
            if (!(Host.CurrentPage is UnitSearchPage))
                await HomeTileAsync(MenuListItemEnum.UnitInformation);
            await FindAsync(await PageAsync<UnitSearchPage>(), serial);
            var unit = await PageAsync<ProductHomePage>();
            var vm = (ProductHomeViewModel)unit.BindingContext;
            await Until(() => vm.Currentsession.Documents.Count > 0);
            return unit;
        }

        /// <summary>
        /// Types the serial number on the unit search page and taps Find.
        /// </summary>
        public Task FindAsync(UnitSearchPage search, string serial) => Main(() =>
        {
            ((Entry)search.FindByName("serial_no")).Text = serial;
            Descendants<Button>(search).First(b => b.Text == AppResources.Global_Find).SendClicked();
        });

        /// <summary>
        /// Signs in through the login page (the one a tap just opened, or from the current page's
        /// sign-in icon if <paramref name="fromIcon"/> and it is not shown): user name and
        /// password, remember me if asked, the biometric offer answered with
        /// <paramref name="offerAnswer"/> (or the host's default), then Login.
        /// </summary>
        public async Task SignInAsync(string offerAnswer = null, bool remember = false, bool fromIcon = false)
        {
            if (fromIcon && !(Host.CurrentPage is LoginPage))
                await TapAsync(() => ((TapGestureRecognizer)SignInIcon().GestureRecognizers[0]).Command);
            await PageAsync<LoginPage>();
            await TypeAsync(User, "secret");
            await Main(() => Descendants<CheckBox>(Host.CurrentPage).Single().IsChecked = remember);
            if (offerAnswer != null)
                HostScreen.Answer(offerAnswer);
            await TapLoginAsync();
            await Until(() => !(Host.CurrentPage is LoginPage));
        }

        public Task TypeAsync(string userName, string password) => Main(() =>
        {
            var entries = Descendants<EntryControl>(Host.CurrentPage).Select(c => Descendants<Entry>(c).Single()).ToList();
            entries[0].Text = userName;
            entries[1].Text = password;
        });

        public Task TapLoginAsync() => TapAsync(() => Descendants<Button>(Host.CurrentPage).Single(b => b.Text == AppResources.Login).Command);

        /// <summary>
        /// Taps once the command is ready again, as a user can only after the last dialog closed.
        /// </summary>
        public async Task TapAsync(Func<System.Windows.Input.ICommand> command)
        {
            await Until(() => command().CanExecute(null));
            await Main(() => command().Execute(null));
        }

        public Label SignInIcon() =>
            Descendants<Label>(NavigationPage.GetTitleView(Host.CurrentPage)).Single(l => l.GestureRecognizers.Count > 0);
    }
}
