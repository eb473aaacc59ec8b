using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.UI.Communication;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Home;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitContacts;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty;
using Navigator.Backend;
using Navigator.Launcher;
using Plugin.Toast;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;
using ZXing.Net.Mobile.Forms;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// Issue 12: find a unit by serial number or QR code, its home, warranty and contacts, a tile's
    /// description and the deep link, run from the launcher against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class UnitSearchTest
    {
        const string Premier = "W2K1234567";

        [Fact]
        public async Task TypedSerialOrScannedCodeOpensTheUnitHomeWithItsTilesAndLoads() => await RunAsync(async host =>
        {
            var search = await OpenUnitSearchAsync(host);
            await host.RunOnMainAsync(() => ((Button)search.FindByName("ScanButton")).SendClicked());
            var scanner = await WaitForAsync(host, () => ((StackLayout)search.FindByName("ZXingStack")).Children.OfType<ZXingScannerView>().FirstOrDefault());
            await host.RunOnMainAsync(() => scanner.DeliverResult(new ZXing.Result("https://links.example/Product/SerialNo/N3C7654321", null, null, ZXing.BarcodeFormat.QR_CODE)));
            var home = await WaitForAsync(host, () => host.CurrentPage as ProductHomePage);
            Assert.Equal(4, await host.RunOnMainAsync(() => Tiles(home).Count));
            Assert.Equal("N3C7654321", await host.RunOnMainAsync(() => Info(home).SerialNumberText));

            await host.PressBackAsync();
            await WaitForAsync(host, () => host.CurrentPage == search ? search : null);
            home = await FindAsync(host, search, Premier);
            var vm = (ProductHomeViewModel)home.BindingContext;
            Assert.Equal(7, await host.RunOnMainAsync(() => Tiles(home).Count));
            Assert.Equal("GVA06 0A2AX C5B1D 2A", await host.RunOnMainAsync(() => Info(home).ModelNumberText));
            Assert.Equal(Premier, await host.RunOnMainAsync(() => Info(home).SerialNumberText));
            await WaitForAsync(host, () => vm.Currentsession.Documents.Count > 0 ? vm : null);
            Assert.Empty(host.Errors);
        });

        [Fact]
        public async Task EmptyUnknownAndOfflineSerialsEachGiveTheirMessage() => await RunAsync(async host =>
        {
            var search = await OpenUnitSearchAsync(host);
            await FindAsync(host, search, string.Empty, expectHome: false);
            await FindAsync(host, search, "NOSUCH0001", expectHome: false);
            Connectivity.NetworkAccess = NetworkAccess.None;
            try
            {
                await FindAsync(host, search, Premier, expectHome: false);
            }
            finally
            {
                Connectivity.NetworkAccess = NetworkAccess.Internet;
            }

            Assert.Contains(host.Dialogs, d => d.Contains(AppResources.UnitSearchPage_EnterSerialNo));
            Assert.Contains(host.Dialogs, d => d.Contains(string.Format(AppResources.UnitSearch_ProductNotFoundMsg, "NOSUCH0001")));
            Assert.Contains(AppResources.NoInternetAccess_Msg, ((StandInToastPopUp)CrossToastPopUp.Current).Messages);
            Assert.Same(search, host.CurrentPage);
        });

        [Fact]
        public async Task WarrantyTileShowsDatesAndCoveragesAndRefreshes() => await RunAsync(async host =>
        {
            var home = await FindAsync(host, await OpenUnitSearchAsync(host), Premier);
            await TapTileAsync(host, home, AppResources.ProductHome_Warranty);
            var page = await WaitForAsync(host, () => host.CurrentPage as WarrantyListPage);
            var vm = (WarrantyListViewModel)page.BindingContext;
            var selector = (DataTemplateSelector)page.Resources["WarrantyDisplayDataTemplateSelector"];
            string Shown() => string.Join(",", vm.Items.Select(c => c.CoverageType + ":" + selector.SelectTemplate(c, page).CreateContent().GetType().Name));

            Assert.Equal(new DateTime(2025, 4, 1), vm.InstallDate);
            Assert.Equal(new DateTime(2025, 3, 14), vm.ShipDate);
            var info = await host.RunOnMainAsync(() => Find<ProductInfoView>(page));
            Assert.Equal(Premier, info.SerialNumberText);
            Assert.Contains("2025", info.InstallDateText);
            var shown = await host.RunOnMainAsync(Shown);
            Assert.Equal("Parts:ExpiredWarrantyDisplayTemplate,Compressor:ActiveWarrantyDisplayTemplate,Heat Exchanger:ActiveWarrantyDisplayTemplate", shown);

            await host.RunOnMainAsync(() => vm.Items.Clear());
            await host.RunOnMainAsync(() => Find<RefreshView>(page).Command.Execute(null));
            await WaitForAsync(host, () => vm.Items.Count == 3 && !vm.IsListRefreshing ? vm : null);
            Assert.Equal(shown, await host.RunOnMainAsync(Shown));
        });

        [Fact]
        public async Task ContactsTileShowsCustomerAndSupportNumbersAndDials() => await RunAsync(async host =>
        {
            var home = await FindAsync(host, await OpenUnitSearchAsync(host), Premier);
            await TapTileAsync(host, home, AppResources.HomePage_Contacts);
            var page = await WaitForAsync(host, () => host.CurrentPage as UnitContactsPage);
            var vm = (UnitContactsViewModel)page.BindingContext;
            var layout = (StackLayout)page.FindByName("PhoneListLayout");
            await WaitForAsync(host, () => layout.Children.Count == 2 ? layout : null);

            var labels = await host.RunOnMainAsync(() => Descendants<Label>(page).Select(l => l.Text).ToList());
            Assert.Contains("Harbor Logistics Inc.", labels);
            Assert.Contains("1200 Dock Street", labels);
            Assert.Contains("Technical Support", labels);
            Assert.True(vm.IsPhoneNumberAvailable);
            var dial = await host.RunOnMainAsync(() => Descendants<JALBERIOTelephoneLinkButton>(layout).First());
            await host.RunOnMainAsync(() => dial.SendClicked());
            await WaitForAsync(host, () => DeviceHandoff.Requests.LastOrDefault(r => r.Contains("tel:1-800-555-0100")));
        });

        [Fact]
        public async Task EyeOfATileShowsItsTitleAndDescription() => await RunAsync(async host =>
        {
            var home = await FindAsync(host, await OpenUnitSearchAsync(host), Premier);
            var tile = await host.RunOnMainAsync(() => Tiles(home).Cast<GenericListItem>().First(t => t.Title == AppResources.ProductHome_Warranty));
            await host.RunOnMainAsync(() =>
            {
                var list = (CollectionView)Tiles(home, control: true);
                var cell = (View)list.ItemTemplate.CreateContent();
                cell.BindingContext = tile;
                cell.Parent = list;
                var eye = (View)((SingleTileControl)cell).FindByName("EyeIcon");
                eye.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(eye);
            });
            var info = await WaitForAsync(host, () => host.CurrentPage as InfoPage);
            Assert.Equal(AppResources.ProductHome_Warranty, info.HeaderText);
            Assert.Equal(AppResources.ProductHome_WarrantyDesc, info.DescriptionText);
        });

        [Fact]
        public async Task DeepLinkShowsTheTopScreenAgain() => await RunAsync(async host =>
        {
            var home = await FindAsync(host, await OpenUnitSearchAsync(host), Premier);
            var vm = (ProductHomeViewModel)home.BindingContext;
            await WaitForAsync(host, () => vm.Currentsession.Documents.Count > 0 ? vm : null);
            var shown = 0;
            vm.PropertyChanged += (s, e) => shown += string.IsNullOrEmpty(e.PropertyName) ? 1 : 0;

            await host.RunOnMainAsync(() => Xamarin.Forms.Application.Current.SendOnAppLinkRequestReceived(new Uri("https://links.example/Product/SerialNo/N3C7654321")));
            await WaitForAsync(host, () => shown > 0 ? vm : null);
            Assert.Same(home, host.CurrentPage);
            Assert.Equal(Premier, await host.RunOnMainAsync(() => Info(home).SerialNumberText));
            Assert.Empty(host.Errors);
        });

        static async Task RunAsync(Func<NavigatorHost, Task> job)
        {
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-j12-" + Guid.NewGuid().ToString("N")));
            await using var backend = BackendServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await backend.StartAsync();
            var host = await NavigatorHost.StartAsync();
            try
            {
                await WaitForAsync(host, () => host.CurrentPage as HomePage);
                // The app's own setting points at the default port; this run's backend listens elsewhere.
                Preferences.Set("APIUrl", backend.Urls.First() + "/");
                await job(host);
            }
            finally
            {
                host.Stop();
                await backend.StopAsync();
            }
        }

        static async Task<UnitSearchPage> OpenUnitSearchAsync(NavigatorHost host)
        {
            await host.RunOnMainAsync(() =>
            {
                var tiles = (TilesControl)host.CurrentPage.FindByName("TileControl");
                tiles.TilesSelectedItem = tiles.TilesItemsSource.Cast<GenericListItem>().First(t => t.Title == AppResources.HomePage_UnitInformation);
            });
            return await WaitForAsync(host, () => host.CurrentPage as UnitSearchPage);
        }

        static async Task<ProductHomePage> FindAsync(NavigatorHost host, UnitSearchPage search, string serial, bool expectHome = true)
        {
            var dialogs = host.Dialogs.Count;
            var toasts = ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count;
            await host.RunOnMainAsync(() =>
            {
                ((Entry)search.FindByName("serial_no")).Text = serial;
                Descendants<Button>(search).First(b => b.Text == AppResources.Global_Find).SendClicked();
            });
            if (expectHome)
                return await WaitForAsync(host, () => host.CurrentPage as ProductHomePage);
            await WaitForAsync(host, () => host.Dialogs.Count > dialogs || ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count > toasts ? search : null);
            return null;
        }

        static async Task TapTileAsync(NavigatorHost host, ProductHomePage home, string title)
        {
            var vm = (ProductHomeViewModel)home.BindingContext;
            await WaitForAsync(host, () => vm.Currentsession.Documents.Count > 0 ? vm : null);
            await host.RunOnMainAsync(() =>
            {
                var tiles = (TilesControl)((Element)home.FindByName("unitHomeControl")).FindByName("MenuListItems");
                tiles.TilesSelectedItem = tiles.TilesItemsSource.Cast<GenericListItem>().First(t => t.Title == title);
            });
        }

        static System.Collections.IList Tiles(ProductHomePage home) => (System.Collections.IList)Tiles(home, false);

        static object Tiles(ProductHomePage home, bool control)
        {
            var tiles = (TilesControl)((Element)home.FindByName("unitHomeControl")).FindByName("MenuListItems");
            return control ? tiles.FindByName("TileList") : tiles.TilesItemsSource;
        }

        static ProductInfoView Info(ProductHomePage home) => (ProductInfoView)((Element)home.FindByName("unitHomeControl")).FindByName("ProductInfo");

        static T Find<T>(Element root) where T : Element => Descendants<T>(root).First();
    }
}
