using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails;
using Navigator.Launcher;
using Xunit;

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
                Assert.Empty(host.Errors);
            }
            finally
            {
                host.Stop();
            }
        }
    }
}
