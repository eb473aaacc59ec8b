using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails;
using Microsoft.AspNetCore.Builder;
using Navigator.Backend;
using Navigator.Launcher;
using Navigator.Tests.Jobs;
using Xamarin.Forms;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Start
{
    /// <summary>
    /// The app started through the launcher as a new user's tap on its icon would start it.
    /// Tests that start the app share the "App" collection: one app runs per process.
    /// </summary>
    [Collection("App")]
    public class StartTest
    {
        [Fact]
        public async Task StartShowsSplashThenMasterWithMenuAndHomeTiles()
        {
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-start-" + Guid.NewGuid().ToString("N")));
            // The start's own calls reach the configured backend; a new process starts signed out,
            // and with none of the earlier apps' foreground subscriptions.
            var initializerCalls = 0;
            await using var backend = BackendServer.Create(new[] { "--urls", BackendServer.DefaultUrl });
            backend.Use((context, next) => { if (context.Request.Path == "/api/initializer") Interlocked.Increment(ref initializerCalls); return next(context); });
            await backend.StartAsync();
            AppRun.NewProcess();
            var host = await NavigatorHost.StartAsync();
            try
            {
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage, TimeSpan.FromSeconds(30)));

                var appeared = host.Appeared.Select(p => p.GetType()).ToList();
                Assert.Equal(typeof(SplashPage), appeared[0]);
                Assert.True(appeared.IndexOf(typeof(Master)) > 0);
                Assert.Contains(typeof(MenuPage), appeared);
                var tiles = await host.RunOnMainAsync(() => ((TilesControl)host.CurrentPage.FindByName("TileControl")).TilesItemsSource.Count);
                Assert.Equal(6, tiles);
                // Home is shown once: its sign-in icon reads signed out and the initializer ran once.
                Assert.True(await host.WaitForAsync(() => initializerCalls == 1 && Descendants<Label>(NavigationPage.GetTitleView(host.CurrentPage)).Single(l => l.GestureRecognizers.Count > 0).Text == SVGResources.LoginIcon, TimeSpan.FromSeconds(30)));
                await Task.Delay(500);
                Assert.Equal(1, initializerCalls);

                // Home shown twice more (each showing runs the initializer), then the app back in
                // the foreground: the initializer runs once more, not once per showing.
                for (var shown = 2; shown <= 3; shown++)
                {
                    await host.RunOnMainAsync(() => ((HomeViewModel)host.CurrentPage.BindingContext).SettingsCommand.Execute(null));
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is SettingsPage, TimeSpan.FromSeconds(30)));
                    await host.PressBackAsync();
                    Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage && initializerCalls == shown, TimeSpan.FromSeconds(30)));
                }
                var android = new Android.App.Instrumentation();
                await host.RunOnMainAsync(() => { android.CallActivityOnPause(host.Activity); android.CallActivityOnStop(host.Activity); android.CallActivityOnStart(host.Activity); android.CallActivityOnResume(host.Activity); });
                Assert.True(await host.WaitForAsync(() => initializerCalls == 4, TimeSpan.FromSeconds(30)));
                await Task.Delay(500);
                Assert.Equal(4, initializerCalls);
                Assert.Empty(host.Errors);
            }
            finally
            {
                host.Stop();
            }
        }
    }
}
