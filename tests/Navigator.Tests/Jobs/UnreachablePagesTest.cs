/*
 * Drives the app from a unit's home into pages that no menu opens, then checks each page's view
 * model data against the controls bound to it. Every test goes through RunAsync, which opens the
 * unit and passes the host and the home view model to the test body. The body starts navigation on
 * the main thread through RunOnMainAsync, then polls with WaitForAsync until host.CurrentPage is
 * the expected page type. View model state is read directly, while control properties are read
 * back on the main thread. Helpers resolve the navigator from the app's container, open the parts
 * categories list, and capture console output while a navigation runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.UI;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryParts;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData;
using JALBERIO.Products.Mobile.Navigator.UI.Views.PartsCategory;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ShoppingCart;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitDocumentList;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Comments;
using JALBERIO.Products.Mobile.Navigator.UI.Views.VirtualModel;
using Syncfusion.SfChart.XForms;
using Navigator.Launcher;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// The pages no menu reaches, opened from a premier unit's home through the view
    /// model's own command or the navigator, from the launcher against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class UnreachablePagesTest
    {
        [Fact]
        public async Task ConnectedDataGraphChartsBackendMetricsAndFilters() => await RunAsync(async (host, home) =>
        {
            // Navigation touches pages, so it is started on the main thread.
            await host.RunOnMainAsync(() => home.GoToIOTPageAsync());
            var page = await WaitForAsync(host, () => host.CurrentPage as ConnectDataGraphPage);
            var vm = (ConnectedDataGraphViewModel)page.BindingContext;
            // The chart data arrives after the page appears. The lambda yields the view model only
            // once the second series has a point and null until then, so nothing below is compared
            // against an empty chart.
            await WaitForAsync(host, () => vm.Attribute2Items.Count > 0 ? vm : null);
            // Assert.Same proves that the list and the chart are bound to the view model's own
            // collection instances. Single fails unless the page holds exactly one ListView and
            // one SfChart.
            Assert.Same(vm.Attributes, await host.RunOnMainAsync(() => Descendants<ListView>(page).Single().ItemsSource));
            Assert.Same(vm.Attribute1Items, await host.RunOnMainAsync(() => Descendants<SfChart>(page).Single().Series[0].ItemsSource));
            // Both attribute ids must be among the attributes loaded for the graph.
            Assert.Contains(vm.Attributes, a => a.Id == "b9efe810-2759-44ba-af70-60fb616b13e4");
            Assert.Contains(vm.Attributes, a => a.Id == "65421e40-a10d-4856-b935-a730a37cd98f");
            // Decimal bounds are inclusive: every first-series value must lie in 81..89 and every
            // second-series value in 42.5..45.5.
            Assert.All(vm.Attribute1Items, p => Assert.InRange(p.Value, 81m, 89m));
            Assert.All(vm.Attribute2Items, p => Assert.InRange(p.Value, 42.5m, 45.5m));
            // The count before filtering, so the assertion below can show that the filter dropped
            // points.
            var all = vm.Attribute1Items.Count;
            // The three steps run in one main-thread call so they happen in order: show settings,
            // set RangeStartHoursBack to -24, then apply the filter.
            await host.RunOnMainAsync(() =>
            {
                vm.ShowSettingsCommand.Execute(null);
                vm.RangeStartHoursBack = -24;
                vm.FilterResultsCommand.Execute(null);
            });
            Assert.True(vm.IsSettingsShown);
            // The filter must keep at least one point and drop at least one. For example, with 50
            // points before, the count must land in 1..49.
            Assert.InRange(vm.Attribute1Items.Count, 1, all - 1);
        });

        [Fact]
        public async Task ProductFeaturesListTheModelsFeatures() => await RunAsync(async (host, home) =>
        {
            await host.RunOnMainAsync(() => home.ProductFeatureCommand.Execute(null));
            var page = await WaitForAsync(host, () => host.CurrentPage as ProductFeatureListPage);
            var vm = (ProductFeatureListViewModel)page.BindingContext;
            // The list is already filled when the page appears. It holds four items, and the first
            // has this description.
            Assert.Equal(4, vm.Items.Count);
            Assert.Equal("Two-stage scroll compressors with 60 ton nominal capacity", vm.Items[0].Description);
            await host.RunOnMainAsync(() => vm.LoadItemsCommand.Execute(null));
            // A reload must end with refreshing cleared and still exactly four items, not an empty
            // or doubled list.
            await WaitForAsync(host, () => !vm.IsListRefreshing && vm.Items.Count == 4 ? vm : null);
        });

        [Fact]
        public async Task VirtualModelShowsItsReadings() => await RunAsync(async (host, home) =>
        {
            await host.RunOnMainAsync(() => home.VirtualModelCommand.Execute(null));
            var page = await WaitForAsync(host, () => host.CurrentPage as VirtualModelPage);
            // Label texts are read on the main thread, and both temperature readings must be among
            // them.
            var labels = await host.RunOnMainAsync(() => Descendants<Label>(page).Select(l => l.Text).ToList());
            Assert.Contains("102°F", labels);
            Assert.Contains("47°F", labels);
        });

        [Fact]
        public async Task PartsCategoriesListTheCategoriesAndOpenOne() => await RunAsync(async (host, home) =>
        {
            var page = await OpenPartsCategoriesAsync(host, home);
            var vm = (PartsCategoryListViewModel)page.BindingContext;
            // Seven categories are listed, and the first is the category name itself, a plain
            // string.
            Assert.Equal(7, vm.Items.Count);
            Assert.Equal("BURNER ASSEMBLY", vm.Items[0]);
            // Setting the ListView's SelectedItem, as a tap would, must navigate to that
            // category's parts list.
            await host.RunOnMainAsync(() => ((ListView)page.FindByName("ItemsListView")).SelectedItem = vm.Items[0]);
            await WaitForAsync(host, () => host.CurrentPage as CategoryPartsListPage);
        });

        [Fact]
        public async Task CategoryPartsListThePartsAndAPartOpensItsDetailPage() => await RunAsync(async (host, home) =>
        {
            var categories = await OpenPartsCategoriesAsync(host, home);
            // Here the selection is set on the view model instead of on the list, and that too
            // must open the parts list.
            await host.RunOnMainAsync(() => ((PartsCategoryListViewModel)categories.BindingContext).SelectedItem = "BURNER ASSEMBLY");
            var page = await WaitForAsync(host, () => host.CurrentPage as CategoryPartsListPage);
            var vm = (CategoryPartsListViewModel)page.BindingContext;
            Assert.Equal(6, vm.Items.Count);
            // The first of the six parts has this part number.
            Assert.Equal("S1-02926835000", vm.Items[0].PartNumber);
            // A pull to refresh shows the same six parts again.
            await host.RunOnMainAsync(() => { vm.IsListRefreshing = true; vm.LoadItemsCommand.Execute(null); });
            // The refresh is done only once the flag is cleared again and all six parts are back.
            await WaitForAsync(host, () => !vm.IsListRefreshing && vm.Items.Count == 6 ? vm : null);
            var part = vm.Items[0];
            await host.RunOnMainAsync(() => ((ListView)page.FindByName("ItemsListView")).SelectedItem = part);
            var detail = await WaitForAsync(host, () => host.CurrentPage as PartDetailPage);
            // The detail view model holds the same part instance that was selected, not a copy.
            Assert.Same(part, ((PartDetailViewModel)detail.BindingContext).Item);
            // Only labels under the page's MainContent are read. A label with no Text falls back
            // to its FormattedText as a string.
            var shown = await host.RunOnMainAsync(() => Descendants<Label>((Element)detail.MainContent).Select(l => l.Text ?? l.FormattedText.ToString()).ToList());
            // The order of the labels matters: part number, description, price in the current
            // culture's currency format, a needed count of 1, then a subtotal equal to the price,
            // which fits a quantity of one.
            Assert.Equal(new[] { part.PartNumber, part.Description, part.Price.ToString("C"), AppResources.PartDetailPage_Needed + ": 1", AppResources.ShoppingCartPage_SubTotal + ": " + part.Price.ToString("C") }, shown);
            Assert.Equal(AppResources.PartDetailPage_Title, detail.Title);
        });

        [Fact]
        public async Task ShoppingCartShowsItsItemsAndSubtotal() => await RunAsync(async (host, home) =>
        {
            var categories = await OpenPartsCategoriesAsync(host, home);
            // The categories page must have exactly one toolbar item, and its command opens the
            // cart.
            await host.RunOnMainAsync(() => categories.ToolbarItems.Single().Command.Execute(null));
            var page = await WaitForAsync(host, () => host.CurrentPage as ShoppingCartPage);
            var vm = (ShoppingCartViewModel)page.BindingContext;
            // The cart holds these two parts in this order.
            Assert.Equal(new[] { "S1-02926835000", "S1-02537499000" }, vm.Items.Select(i => i.PartNumber));
            // The subtotal is compared to two decimal places, so 192.905 and 192.914 would both
            // pass.
            Assert.Equal(192.91, vm.Subtotal, 2);
            var labels = await host.RunOnMainAsync(() => Descendants<Label>(page).Select(l => l.Text).ToList());
            // The subtotal must also be shown, formatted as currency the same way the test formats
            // it.
            Assert.Contains(192.91.ToString("C"), labels);
        });

        [Fact]
        public async Task UnitHomePopupShowsTheUnitsTiles() => await RunAsync(async (host, home) =>
        {
            // No command on the home leads here, so the navigator is asked for the popup directly,
            // with the current product as its argument.
            await host.RunOnMainAsync(() => Nav().NavigateTo<UnitHomePopupViewModel>(home.CurrentProduct));
            var page = await WaitForAsync(host, () => host.CurrentPage as UnitHomePopupPage);
            var control = await host.RunOnMainAsync(() => Descendants<UnitHomeControl>(page).Single());
            var tiles = await host.RunOnMainAsync(() => ((TilesControl)control.FindByName("MenuListItems")).TilesItemsSource.Count);
            // The popup's tile control lists seven tiles.
            Assert.Equal(7, tiles);
            Assert.Equal("W2K1234567", await host.RunOnMainAsync(() => ((ProductInfoView)control.FindByName("ProductInfo")).SerialNumberText));
            // Showing the popup registers exactly one app link in the host's link store. Its
            // address carries the unit's serial number, and its title is the home's short
            // description.
            var link = ((HostAppLinks)Xamarin.Forms.Application.Current.AppLinks).Links.Single();
            Assert.Equal("https://qrcode.example/Product/SerialNo/W2K1234567", link.AppLinkUri.ToString());
            Assert.Equal(home.ProductShortDescription, link.Title);
            // The popup is closed through its own command at the end of the test.
            await host.RunOnMainAsync(() => ((UnitHomePopupViewModel)page.BindingContext).ClosePopupCommand.Execute(null));
        });

        [Fact]
        public async Task UnitDocumentListShowsItsCategoryAndNote() => await RunAsync(async (host, home) =>
        {
            // The session's documents are copied into a list so the page's item count can be
            // compared with it.
            var docs = home.Currentsession.Documents.ToList();
            // The wiring diagrams type sets the page title and its note. The documents are passed
            // as they are.
            await host.RunOnMainAsync(() => Nav().NavigateTo<UnitDocumentListViewModel>(UnitDocumentListViewModel.DocumentTypes.WiringDiagrams, docs));
            var page = await WaitForAsync(host, () => host.CurrentPage as UnitDocumentListPage);
            Assert.Equal("Wiring Diagrams", await host.RunOnMainAsync(() => page.Title));
            var labels = await host.RunOnMainAsync(() => Descendants<Label>(page).Select(l => l.Text).ToList());
            // Labels whose Text is null are skipped before StartsWith is called.
            Assert.Contains(labels, t => t != null && t.StartsWith("In a future release, wiring diagrams"));
            Assert.Equal(docs.Count, ((UnitDocumentListViewModel)page.BindingContext).Items.Count);
        });

        [Fact]
        public async Task StartupCommentsShowTheFormsCommentsAndSubmitAsksToSignIn() => await RunAsync(async (host, home) =>
        {
            var input = new StartupInputDataForVM { SerialNumber = "W2K1234567", ModelDisplay = home.ModelDisplay };
            // The form is built here with no question templates and one comment, so the editor's
            // text can be traced back to this comment.
            input.StartupInstance = new StartupFormModel(input, new List<StartupQuestionTemplate>()) { Comments = "Checked the belts" };
            await host.RunOnMainAsync(() => Nav().NavigateTo<StartupCommentsViewModel>(input));
            var page = await WaitForAsync(host, () => host.CurrentPage as CommentsPage);
            Assert.Equal("Checked the belts", await host.RunOnMainAsync(() => Descendants<Editor>(page).Single().Text));
            // Single needs exactly one button labelled Submit. Clicking it while signed out must
            // lead to a sign-in request.
            await host.RunOnMainAsync(() => Descendants<Button>(page).Single(b => b.Text == "Submit").SendClicked());
            // host.Dialogs is polled until a dialog containing this message appears.
            await WaitForAsync(host, () => host.Dialogs.FirstOrDefault(d => d.Contains("Please Login to Save Startup Form")));
        });

        [Fact]
        public async Task SingleCategoryQuestionsHaveNoPageAndTheNavigatorSaysSo() => await RunAsync(async (host, home) =>
        {
            var input = new StartupInputDataForVM { SerialNumber = "W2K1234567" };
            var category = new StartupCategory { Name = "Electrical", Questions = new List<StartupAnswerModel>() };
            // This view model has no registered page, so the navigator only logs the fact. The log
            // is captured to check that.
            var log = await LoggedAsync(host, () => Nav().NavigateTo<StartupCategoryQuestionsListViewModel>(input, category));
            Assert.Contains("No page is registered for " + typeof(StartupCategoryQuestionsListViewModel).FullName, log);
            // The failed navigation leaves the product home as the current page.
            Assert.IsType<ProductHomePage>(host.CurrentPage);
        });

        /// <summary>
        /// Resolved from the running app's container on each call.
        /// </summary>
        static INavigator Nav() => App.Instance.Container.Resolve<INavigator>();

        static async Task<PartsCategoryListPage> OpenPartsCategoriesAsync(NavigatorHost host, ProductHomeViewModel home)
        {
            // The command runs on the main thread, and the result is the list page once it is
            // current.
            await host.RunOnMainAsync(() => home.PartCategoriesCommand.Execute(null));
            return await WaitForAsync(host, () => host.CurrentPage as PartsCategoryListPage);
        }

        /// <summary>
        /// What the app's log (standard output, as no log file is set) gets while the action runs
        /// and the main loop settles.
        /// </summary>
        static async Task<string> LoggedAsync(NavigatorHost host, Action action)
        {
            // Console.Out is saved so the finally block can put it back, even if the action
            // throws, and later output then reaches the real console.
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                await host.RunOnMainAsync(action);
                // The delay and the empty main-thread call after it let work queued by the action
                // run and log before the capture ends.
                await Task.Delay(500);
                await host.RunOnMainAsync(() => true);
            }
            finally
            {
                Console.SetOut(output);
            }
            // Everything written to the console during the action and the wait above.
            return log.ToString();
        }

        /// <summary>
        /// Each job starts at the premier unit's home.
        /// </summary>
        static Task RunAsync(Func<NavigatorHost, ProductHomeViewModel, Task> job) =>
            AppRun.RunAsync(async run => await job(run.Host, (ProductHomeViewModel)(await run.OpenUnitAsync()).BindingContext));
    }
}
