/*
 * Tests unit search and the unit home it leads to, each test inside AppRun.RunAsync: typed and
 * scanned serials, the failure messages, warranty and contacts pages, a tile's info page, and an
 * app link. Screens are reached through run helpers, then read through element names (FindByName)
 * and view model properties. Outcomes are checked through the host's dialogs, the toast messages
 * and DeviceHandoff requests. The helpers at the end locate the tile list and the product info
 * view inside the home's unitHomeControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.UI.Communication;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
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
    /// Find a unit by serial number or QR code, its home, warranty and contacts, a tile's
    /// description and the deep link, run from the launcher against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class UnitSearchTest
    {
        /// <summary>
        /// This unit's home shows seven tiles, while the scanned N3C7654321 shows four.
        /// </summary>
        const string Premier = "W2K1234567";

        [Fact]
        public async Task TypedSerialOrScannedCodeOpensTheUnitHomeWithItsTilesAndLoads() => await AppRun.RunAsync(async run =>
        {
            var search = await OpenUnitSearchAsync(run);
            // ScanAsync taps Scan, waits until ZXingStack holds a ZXingScannerView, then delivers
            // a QR result with the given text to it.
            async Task ScanAsync(string code)
            {
                await run.Main(() => ((Button)search.FindByName("ScanButton")).SendClicked());
                var scanner = await WaitForAsync(run.Host, () => ((StackLayout)search.FindByName("ZXingStack")).Children.OfType<ZXingScannerView>().FirstOrDefault());
                await run.Main(() => scanner.DeliverResult(new ZXing.Result(code, null, null, ZXing.BarcodeFormat.QR_CODE)));
            }
            // Two malformed codes come first: plain text fails the code format check, and a link
            // without the serial path fails the URL check. Each shows its message label on the
            // search page.
            foreach (var (code, message) in new[] { ("plain text", "Invalid QR Code Format"), ("https://links.example/Product", "Invalid QR Code URL Format") })
            {
                await ScanAsync(code);
                await WaitForAsync(run.Host, () => Descendants<Label>(search).FirstOrDefault(l => l.Text == message));
            }
            // A link that carries the SerialNo segment opens that unit's home directly.
            await ScanAsync("https://links.example/Product/SerialNo/N3C7654321");
            var home = await run.PageAsync<ProductHomePage>();
            Assert.Equal(4, await run.Main(() => Tiles(home).Count));
            Assert.Equal("N3C7654321", await run.Main(() => Info(home).SerialNumberText));

            await run.Host.PressBackAsync();
            // Back returns to the very same search page instance.
            await run.Until(() => run.Host.CurrentPage == search);
            home = await run.OpenUnitAsync(Premier);
            Assert.Equal(7, await run.Main(() => Tiles(home).Count));
            // The home shows the model number in spaced groups, whereas the contacts page shows it
            // without spaces.
            Assert.Equal("GVA06 0A2AX C5B1D 2A", await run.Main(() => Info(home).ModelNumberText));
            Assert.Equal(Premier, await run.Main(() => Info(home).SerialNumberText));
        });

        [Fact]
        public async Task EmptyUnknownAndOfflineSerialsEachGiveTheirMessage() => await AppRun.RunAsync(async run =>
        {
            var search = await OpenUnitSearchAsync(run);
            // An empty serial and an unknown serial each produce a dialog.
            await FindNoUnitAsync(run, search, string.Empty);
            await FindNoUnitAsync(run, search, "NOSUCH0001");
            // Offline, even the known serial finds nothing. The finally block restores Internet
            // access so later tests in the shared collection are not left offline.
            Connectivity.NetworkAccess = NetworkAccess.None;
            try
            {
                await FindNoUnitAsync(run, search, Premier);
            }
            finally
            {
                Connectivity.NetworkAccess = NetworkAccess.Internet;
            }

            // Which message each case gave is checked after all three: the prompt for a serial,
            // the not-found text formatted with the serial, and the no-internet toast.
            Assert.Contains(run.Host.Dialogs, d => d.Contains(AppResources.UnitSearchPage_EnterSerialNo));
            Assert.Contains(run.Host.Dialogs, d => d.Contains(string.Format(AppResources.UnitSearch_ProductNotFoundMsg, "NOSUCH0001")));
            Assert.Contains(AppResources.NoInternetAccess_Msg, ((StandInToastPopUp)CrossToastPopUp.Current).Messages);
            // None of the three cases left the search page.
            Assert.Same(search, run.Host.CurrentPage);
        });

        [Fact]
        public async Task WarrantyTileShowsDatesAndCoveragesAndRefreshes() => await AppRun.RunAsync(async run =>
        {
            var home = await run.OpenUnitAsync(Premier);
            await run.TapTileAsync((Element)home.FindByName("unitHomeControl"), "MenuListItems", AppResources.ProductHome_Warranty);
            var page = await run.PageAsync<WarrantyListPage>();
            var vm = (WarrantyListViewModel)page.BindingContext;
            var selector = (DataTemplateSelector)page.Resources["WarrantyDisplayDataTemplateSelector"];
            // Shown pairs each coverage with the template the page's selector picks, for example
            // Parts:ExpiredWarrantyDisplayTemplate. This tells expired coverages apart from active
            // ones.
            string Shown() => string.Join(",", vm.Items.Select(c => c.CoverageType + ":" + selector.SelectTemplate(c, page).CreateContent().GetType().Name));

            Assert.Equal(new DateTime(2025, 4, 1), vm.InstallDate);
            Assert.Equal(new DateTime(2025, 3, 14), vm.ShipDate);
            var info = await run.Main(() => Find<ProductInfoView>(page));
            Assert.Equal(Premier, info.SerialNumberText);
            // The view's text is the long month-name form of InstallDate and ShipDate.
            Assert.Equal("April 1, 2025", info.InstallDateText);
            Assert.Equal("March 14, 2025", info.ShipDateText);
            var shown = await run.Main(Shown);
            Assert.Equal("Parts:ExpiredWarrantyDisplayTemplate,Compressor:ActiveWarrantyDisplayTemplate,Heat Exchanger:ActiveWarrantyDisplayTemplate", shown);

            // Items are cleared, then the RefreshView's command reloads them. The wait needs three
            // items and refreshing finished, and the templates must match those shown before.
            await run.Main(() => vm.Items.Clear());
            await run.Main(() => Find<RefreshView>(page).Command.Execute(null));
            await WaitForAsync(run.Host, () => vm.Items.Count == 3 && !vm.IsListRefreshing ? vm : null);
            Assert.Equal(shown, await run.Main(Shown));
        });

        [Fact]
        public async Task ContactsTileShowsCustomerAndSupportNumbersAndDials() => await AppRun.RunAsync(async run =>
        {
            var home = await run.OpenUnitAsync(Premier);
            await run.TapTileAsync((Element)home.FindByName("unitHomeControl"), "MenuListItems", AppResources.HomePage_Contacts);
            var page = await run.PageAsync<UnitContactsPage>();
            var vm = (UnitContactsViewModel)page.BindingContext;
            var layout = (StackLayout)page.FindByName("PhoneListLayout");
            // The phone list fills later, so the test waits for its two children before reading
            // labels.
            await WaitForAsync(run.Host, () => layout.Children.Count == 2 ? layout : null);

            var labels = await run.Main(() => Descendants<Label>(page).Select(l => l.Text).ToList());
            Assert.Contains("Harbor Logistics Inc.", labels);
            Assert.Contains("1200 Dock Street", labels);
            Assert.Contains("Technical Support", labels);
            Assert.True(vm.IsPhoneNumberAvailable);
            var info = await run.Main(() => Find<ProductInfoView>(page));
            Assert.Equal(("GVA060A2AXC5B1D2A", Premier), (info.ModelNumberText, info.SerialNumberText));
            // The first telephone link button is clicked. The wait then looks for a tel: request
            // recorded by DeviceHandoff.
            var dial = await run.Main(() => Descendants<JALBERIOTelephoneLinkButton>(layout).First());
            await run.Main(() => dial.SendClicked());
            await WaitForAsync(run.Host, () => DeviceHandoff.Requests.LastOrDefault(r => r.Contains("tel:1-800-555-0100")));
        });

        [Fact]
        public async Task EyeOfATileShowsItsTitleAndDescription() => await AppRun.RunAsync(async run =>
        {
            var home = await run.OpenUnitAsync(Premier);
            var tile = await run.Main(() => Tiles(home).Cast<GenericListItem>().First(t => t.Title == AppResources.ProductHome_Warranty));
            await run.Main(() =>
            {
                // Instead of using a displayed cell, the test builds one from the CollectionView's
                // ItemTemplate, gives it the tile, parents it to the list, and fires the single
                // tap recognizer on its EyeIcon.
                var list = (CollectionView)Tiles(home, control: true);
                var cell = (View)list.ItemTemplate.CreateContent();
                cell.BindingContext = tile;
                cell.Parent = list;
                var eye = (View)((SingleTileControl)cell).FindByName("EyeIcon");
                eye.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(eye);
            });
            var info = await run.PageAsync<InfoPage>();
            // The info page shows the tile's title and its description resource.
            Assert.Equal(AppResources.ProductHome_Warranty, info.HeaderText);
            Assert.Equal(AppResources.ProductHome_WarrantyDesc, info.DescriptionText);
        });

        [Fact]
        public async Task DeepLinkShowsTheTopScreenAgain() => await AppRun.RunAsync(async run =>
        {
            var home = await run.OpenUnitAsync(Premier);
            var vm = (ProductHomeViewModel)home.BindingContext;
            var shown = 0;
            // Counts PropertyChanged events with an empty or null name, which mean all properties
            // changed. Such an event is how the test sees the home refresh.
            vm.PropertyChanged += (s, e) => shown += string.IsNullOrEmpty(e.PropertyName) ? 1 : 0;

            // The link names the other serial, yet the same home stays current and still shows the
            // serial it already had.
            await run.Main(() => Xamarin.Forms.Application.Current.SendOnAppLinkRequestReceived(new Uri("https://links.example/Product/SerialNo/N3C7654321")));
            await WaitForAsync(run.Host, () => shown > 0 ? vm : null);
            Assert.Same(home, run.Host.CurrentPage);
            Assert.Equal(Premier, await run.Main(() => Info(home).SerialNumberText));
        });

        static async Task<UnitSearchPage> OpenUnitSearchAsync(AppRun run)
        {
            // Opens Unit Information from the app's Home tiles.
            await run.HomeTileAsync(MenuListItemEnum.UnitInformation);
            return await run.PageAsync<UnitSearchPage>();
        }

        /// <summary>
        /// Types a serial number that finds no unit and taps Find; waits for its alert or toast.
        /// </summary>
        static async Task FindNoUnitAsync(AppRun run, UnitSearchPage search, string serial)
        {
            // Counts are taken before Find so the wait ends only on a new dialog or toast. The
            // caller checks which one appeared.
            var dialogs = run.Host.Dialogs.Count;
            var toasts = ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count;
            await run.FindAsync(search, serial);
            await run.Until(() => run.Host.Dialogs.Count > dialogs || ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count > toasts);
        }

        /// <summary>
        /// Returns the tile items as a plain IList. Tiles(home, true) returns the CollectionView
        /// named TileList instead.
        /// </summary>
        static System.Collections.IList Tiles(ProductHomePage home) => (System.Collections.IList)Tiles(home, false);

        static object Tiles(ProductHomePage home, bool control)
        {
            // unitHomeControl holds MenuListItems, a TilesControl. Its TilesItemsSource holds the
            // tile items, and TileList is the list that shows them.
            var tiles = (TilesControl)((Element)home.FindByName("unitHomeControl")).FindByName("MenuListItems");
            return control ? tiles.FindByName("TileList") : tiles.TilesItemsSource;
        }

        /// <summary>
        /// The ProductInfo view inside unitHomeControl supplies the model and serial text that the
        /// tests compare.
        /// </summary>
        static ProductInfoView Info(ProductHomePage home) => (ProductInfoView)((Element)home.FindByName("unitHomeControl")).FindByName("ProductInfo");

        /// <summary>
        /// Returns the first match of type T under root in depth-first order. First throws if there
        /// is none.
        /// </summary>
        static T Find<T>(Element root) where T : Element => Descendants<T>(root).First();
    }
}
