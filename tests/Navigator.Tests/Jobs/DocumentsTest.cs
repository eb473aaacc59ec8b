/*
 * Drives the started app through a unit's product details, nomenclature, literature, controls and
 * upload/download screens. Each test runs inside AppRun.RunAsync, which gives it a fresh data
 * folder, an in-process backend and an app already at Home. Steps tap tiles, list rows and
 * commands on the main thread, then wait for the next page or for a list to fill, because the view
 * models load their data asynchronously. A document counts as opened either through the viewer
 * page or through the DeviceHandoff requests, such as "Launcher: " and "Share: " entries. The
 * helpers at the end find controls by name or by type through PageTree.Descendants.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Products;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlFilesModel;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Template;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Product;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ProductNomenclature;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitLiterature;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch;
using Navigator.Launcher;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// A unit's product details, nomenclature, literature, controls and upload/download,
    /// each run from the launcher against the backend stand-in (in-process, on a free port).
    /// </summary>
    [Collection("App")]
    public class DocumentsTest
    {
        /// <summary>
        /// The default unit; the expected document names are built from it.
        /// </summary>
        const string Serial = "W2K1234567";

        [Fact]
        public Task ProductDetailsShowsTheUnitsTilesAndGatesTheReports() => AppRun.RunAsync(async app =>
        {
            var details = await OpenProductDetailsAsync(app);

            // Three fixed tiles from resources, then this unit's three report tiles, in exactly
            // this order.
            Assert.Equal(new[] { AppResources.NomenclatureText, AppResources.WiringDiagramsText, AppResources.RiggingAndSupplementalDrawingsText, "Unit Drawing", "Performance Report", "End Of Line Report" },
                await app.Main(() => Tiles(details, "list").Select(t => t.Title).ToArray()));

            // The first tap on a report while signed out leads to sign-in. Afterwards the app
            // returns to the same details page instance, and only a second tap opens the list.
            await app.TapTileAsync(details, "list", "Performance Report");
            await app.SignInAsync();
            Assert.Same(details, await app.PageAsync<ProductDetailPage>());
            await app.TapTileAsync(details, "list", "Performance Report");
            var list = await app.PageAsync<CategoryDocumentListPage>();
            Assert.Equal(new[] { Serial + " Performance Report.pdf" }, await DocumentNamesAsync(app, list));

            // A unit whose control document has no sections gets the two fixed tiles only.
            await app.Host.PressBackAsync();
            // Together with the first press, three presses go from the list through the details
            // and the unit's home to the unit search page. OpenUnitAsync then searches there
            // without going through Home.
            await app.Host.PressBackAsync();
            await app.Host.PressBackAsync();
            details = await OpenProductDetailsAsync(app, "N3C7654321");
            Assert.Equal(new[] { AppResources.NomenclatureText, AppResources.WiringDiagramsText }, await app.Main(() => Tiles(details, "list").Select(t => t.Title).ToArray()));
        });

        [Fact]
        public Task NomenclatureBreaksTheModelDownByPosition() => AppRun.RunAsync(async app =>
        {
            var details = await OpenProductDetailsAsync(app);
            await app.TapTileAsync(details, "list", AppResources.NomenclatureText);
            var page = await app.PageAsync<ProductNomenclatureListPage>();

            var rows = await app.Main(() => Descendants<TimelineControl>(page).Select(r => r.IndexText + " " + r.HeaderText + ": " + r.SubHeaderText).ToList());
            // Seven positions in the model breakdown; each row is its index, header and subheader
            // joined into one string.
            Assert.Equal(7, rows.Count);
            Assert.Equal("G Product category: Premier packaged rooftop", rows[0]);
            Assert.Equal("060 Nominal capacity: 60 tons", rows[3]);
        });

        [Fact]
        public Task CategoryListFiltersBySearchTextAndOpensTheTappedDocument() => AppRun.RunAsync(async app =>
        {
            var details = await OpenProductDetailsAsync(app);
            await app.TapTileAsync(details, "list", AppResources.WiringDiagramsText);
            var page = await app.PageAsync<CategoryDocumentListPage>();
            // Two wiring documents before filtering. The search text "revision" narrows the list
            // to one, and an empty text restores both.
            Assert.Equal(2, (await DocumentNamesAsync(app, page)).Length);

            await app.Main(() => ((CategoryDocumentListViewModel)page.BindingContext).SearchText = "revision");
            Assert.Equal(new[] { Serial + " Wiring Diagram revision B.pdf" }, await DocumentNamesAsync(app, page));
            await app.Main(() => ((CategoryDocumentListViewModel)page.BindingContext).SearchText = string.Empty);
            Assert.Equal(2, (await DocumentNamesAsync(app, page)).Length);

            // Cleared before the tap, so the wait below can only match the launch this tap makes.
            DeviceHandoff.Clear();
            await TapDocumentAsync(app, page, Serial + " Wiring Diagram.pdf");
            // A PDF tapped in this list goes to the device launcher, not to the in-app viewer.
            await app.Until(() => DeviceHandoff.Requests.Any(r => r.StartsWith("Launcher: ") && r.EndsWith("Wiring Diagram.pdf")));
        });

        [Fact]
        public Task DocumentOpensInTheViewerAndSharesOrSaysItIsMissing() => AppRun.RunAsync(async app =>
        {
            var details = await OpenProductDetailsAsync(app);
            await app.TapTileAsync(details, "list", "Unit Drawing");
            var list = await app.PageAsync<CategoryDocumentListPage>();
            await TapDocumentAsync(app, list, Serial + " Unit Drawing.png");
            var viewer = await app.PageAsync<DocumentViewerPage>();
            var vm = (DocumentViewPageVM)viewer.BindingContext;
            Assert.Equal(Serial + " Unit Drawing.png", vm.DocumentHeaderText);
            // The image opens in the in-app viewer, and the viewer's path must point to a file
            // that exists on disk.
            Assert.True(vm.IsImageFile);
            Assert.True(File.Exists(vm.PdfDocumentPath));

            // Cleared so the share request can be found by its exact text, "Share: " followed by
            // the viewer's path.
            DeviceHandoff.Clear();
            await app.Main(() => vm.ShareFileCommand.Execute(null));
            Assert.Contains("Share: " + vm.PdfDocumentPath, DeviceHandoff.Requests);

            await app.Host.PressBackAsync();
            await app.PageAsync<CategoryDocumentListPage>();
            await app.Host.PressBackAsync();
            await app.PageAsync<ProductDetailPage>();
            await app.TapTileAsync(details, "list", AppResources.WiringDiagramsText);
            list = await app.PageAsync<CategoryDocumentListPage>();
            await TapDocumentAsync(app, list, Serial + " Wiring Diagram revision B.pdf");
            // The revision B file is listed, but tapping it must end in the file-not-found alert
            // instead of a viewer page.
            await app.AlertAsync(AppResources.FileNotFoundText);
        });

        [Fact]
        public Task LiteratureAsksForSignInThenListsTheCatalog() => AppRun.RunAsync(async app =>
        {
            var home = await app.OpenUnitAsync();
            await app.TapTileAsync(home.FindByName<UnitHomeControl>("unitHomeControl"), "MenuListItems", AppResources.ProductHome_Literature);
            var literature = await app.PageAsync<UnitLiteraturePage>();
            await app.TapTileAsync(literature, "PLList", AppResources.UnitLiteraturePage_Catalog);
            // The catalog tile asks for sign-in first; once signed in, the list opens under the
            // engineering guide title.
            await app.SignInAsync();
            var list = await app.PageAsync<CategoryDocumentListPage>();
            Assert.Equal(new[] { "GVA060 Technical Guide.pdf" }, await DocumentNamesAsync(app, list));
            Assert.Equal(AppResources.DocumentCategory_EngineeringGuide, list.Title);

            await app.Host.PressBackAsync();
            // Back returns to the same literature page instance, not a new one.
            Assert.Same(literature, await app.PageAsync<UnitLiteraturePage>());
            await app.TapTileAsync(literature, "PLList", AppResources.UnitLiteraturePage_InstallationOperation);
            list = await app.PageAsync<CategoryDocumentListPage>();
            Assert.Equal(new[] { "GVA060 Installation Operation and Maintenance.pdf" }, await DocumentNamesAsync(app, list));
            Assert.Equal(AppResources.DocumentCategory_InstallOperations, list.Title);
            // Neither the current page name nor this run's dialogs and errors may mention
            // "CatalogId".
            Assert.DoesNotContain("CatalogId", app.Log);
        });

        [Fact]
        public Task ControlsShowTheGroupsOfControlFilesAndOpenATappedOne() => AppRun.RunAsync(async app =>
        {
            // A control file uploaded for the unit earlier, from another device.
            using (var http = new System.Net.Http.HttpClient())
                (await http.PostAsync(app.BackendUrl + "api/startupformattach/" + Serial + "/" + Guid.NewGuid() + "/field-settings.csv", new System.Net.Http.StringContent("SAT,55\n"))).EnsureSuccessStatusCode();
            var home = await app.OpenUnitAsync();
            await app.TapTileAsync(home.FindByName<UnitHomeControl>("unitHomeControl"), "MenuListItems", AppResources.LinksPage_Controls);
            await app.SignInAsync();
            var page = await app.PageAsync<CategoryDocumentListPage>();
            // The groups arrive after the page is shown, so the wait is for the first expander to
            // appear.
            await app.Until(() => Descendants<Expander>(page).Any());

            // Each expander is bound to one group. The map goes from group name to the names of
            // its files.
            var groups = await app.Main(() => Descendants<Expander>(page).Select(e => (ControlFilesIndexModel)e.BindingContext)
                .ToDictionary(g => g.DocumentTypeName, g => g.SectionList.Select(f => f.FileName).ToArray()));
            Assert.Equal(new[] { "Performance Report", AppResources.FactoryControlFiles, "Unit Drawing", "Wiring Diagrams", "Supplemental Drawings Report", "End Of Line Report", AppResources.Controls_Uploaded_Control_Documents }, groups.Keys);
            Assert.Equal(2, groups["Wiring Diagrams"].Length);
            Assert.Equal(new[] { Serial + " Controller Configuration.csv", Serial + " Controller Parameters Backup.csv" }, groups[AppResources.FactoryControlFiles]);
            Assert.Equal(new[] { "field-settings.csv" }, groups[AppResources.Controls_Uploaded_Control_Documents]);
            // Only the first group starts expanded; the second starts collapsed.
            Assert.Equal(new[] { true, false }, await app.Main(() => Descendants<Expander>(page).Take(2).Select(e => e.IsExpanded).ToArray()));

            DeviceHandoff.Clear();
            // Taps a factory report and then the uploaded file. Each tap waits for its own
            // request, so the two requests are recorded in tap order.
            await TapSectionAsync(app, page, Serial + " End Of Line Report.pdf");
            await TapSectionAsync(app, page, "field-settings.csv");
            await app.Until(() => DeviceHandoff.Requests.Count == 2);
            Assert.EndsWith("End Of Line Report.pdf", DeviceHandoff.Requests[0]);
            Assert.EndsWith("field-settings.csv", DeviceHandoff.Requests[1]);
        });

        [Fact]
        public Task UploadSendsThePickedFileToTheBackendAndListsIt() => AppRun.RunAsync(async app =>
        {
            var home = await app.OpenUnitAsync();
            await app.TapTileAsync(home.FindByName<UnitHomeControl>("unitHomeControl"), "MenuListItems", AppResources.ProductHome_UploadDownload);
            await app.SignInAsync();
            var page = await app.PageAsync<CategoryDocumentListPage>();
            var vm = (CategoryDocumentListViewModel)page.BindingContext;
            Assert.True(await app.Main(() => vm.AbleToAttach));

            var file = Path.Combine(app.Store, "site-photo.jpg");
            // 200,000 bytes of a repeating 0 to 255 pattern, so the sizes stored and downloaded
            // later can be compared exactly.
            File.WriteAllBytes(file, Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray());
            // The answer to the attach prompt is queued before the command runs, and the picker
            // then returns this file.
            HostScreen.Answer(AppResources.selectFile);
            FilePicker.Pick(file);
            await app.Main(() => vm.AttachCommand.Execute(null));

            // The upload counts as done once its row is marked finished. The backend then keeps it
            // in the unit's attachments folder under a name ending in "_site-photo.jpg".
            await app.Until(() => vm.ListOfRegularDocs.Any(d => d.DocumentName == "site-photo.jpg" && d.IsFinished));
            Assert.Contains(await DocumentNamesAsync(app, page), n => n == "site-photo.jpg");
            var stored = Directory.GetFiles(Path.Combine(app.BackendDir, "attachments", Serial));
            Assert.Contains(stored, f => f.EndsWith("_site-photo.jpg") && new FileInfo(f).Length == 200000);

            var row = await app.Main(() => vm.ListOfRegularDocs.Single(d => d.DocumentName == "site-photo.jpg"));
            // Reaches the row's cell through the ListView's templated items, at the row's index in
            // ListOfRegularDocs.
            var cell = await app.Main(() => (DownloadProgressTemplate)((ViewCell)((ITemplatedItemsView<Cell>)Descendants<ListView>(page).Single()).TemplatedItems[vm.ListOfRegularDocs.IndexOf(row)]).View);
            // A finished upload shows a progress count of 1 and no running task. Its cancel
            // command then takes the row off the list.
            Assert.Equal(1, cell.ProgressCount);
            Assert.False(cell.InProgress);
            await app.Main(() => cell.CancelTaskCommand.Execute(null));
            Assert.DoesNotContain(await app.Main(() => vm.ListOfRegularDocs.Select(d => d.DocumentName).ToList()), n => n == "site-photo.jpg");

            // Opened again, the list comes from the backend, and the file downloads from it.
            await app.Host.PressBackAsync();
            await app.TapTileAsync((await app.PageAsync<ProductHomePage>()).FindByName<UnitHomeControl>("unitHomeControl"), "MenuListItems", AppResources.ProductHome_UploadDownload);
            page = await app.PageAsync<CategoryDocumentListPage>();
            Assert.Equal(new[] { "site-photo.jpg" }, await DocumentNamesAsync(app, page));
            await TapDocumentAsync(app, page, "site-photo.jpg");
            var viewer = (DocumentViewPageVM)(await app.PageAsync<DocumentViewerPage>()).BindingContext;
            // The downloaded copy must have the same 200,000 bytes as the uploaded file.
            Assert.Equal(200000, new FileInfo(viewer.PdfDocumentPath).Length);
        });

        /// <summary>
        /// Taps a control-file row through its first tap recognizer. It returns only once the
        /// device has more requests than before the tap, which keeps consecutive taps in order.
        /// </summary>
        static async Task TapSectionAsync(AppRun app, Page page, string fileName)
        {
            var opened = DeviceHandoff.Requests.Count;
            await app.Main(() =>
            {
                var row = Descendants<Grid>(page).First(g => (g.BindingContext as Section)?.FileName == fileName);
                ((TapGestureRecognizer)row.GestureRecognizers[0]).SendTapped(row);
            });
            await app.Until(() => DeviceHandoff.Requests.Count > opened);
        }

        /// <summary>
        /// The items of the TilesControl with this name inside the scope, as generic list items.
        /// </summary>
        static IList<GenericListItem> Tiles(Element scope, string name) =>
            ((TilesControl)scope.FindByName(name)).TilesItemsSource.Cast<GenericListItem>().ToList();

        /// <summary>
        /// Opens the unit, taps Product Details and returns the page once it holds at least the two
        /// tiles every unit gets, so callers read a loaded list.
        /// </summary>
        static async Task<ProductDetailPage> OpenProductDetailsAsync(AppRun app, string serial = Serial)
        {
            var unit = await app.OpenUnitAsync(serial);
            await app.TapTileAsync(unit.FindByName<UnitHomeControl>("unitHomeControl"), "MenuListItems", AppResources.Global_ProductDetails);
            var details = await app.PageAsync<ProductDetailPage>();
            await app.Until(() => Tiles(details, "list").Count >= 2);
            return details;
        }

        /// <summary>
        /// The names of the listed documents, once the list holds any.
        /// </summary>
        static async Task<string[]> DocumentNamesAsync(AppRun app, CategoryDocumentListPage page)
        {
            var vm = (CategoryDocumentListViewModel)page.BindingContext;
            // The wait's result is not asserted. After up to 30 seconds, callers get the names as
            // the list stands and their own asserts report any mismatch.
            await app.WaitFor(() => vm.ListOfRegularDocs?.Count > 0);
            return await app.Main(() => vm.ListOfRegularDocs.Select(d => d.DocumentName).ToArray());
        }

        /// <summary>
        /// Taps a row of the document list as the list's renderer reports a tap.
        /// </summary>
        static Task TapDocumentAsync(AppRun app, CategoryDocumentListPage page, string name) => app.Main(() =>
        {
            var list = Descendants<ListView>(page).Single();
            var items = ((System.Collections.IEnumerable)list.ItemsSource).Cast<DocumentDetail>().ToList();
            // The row's index in ItemsSource is the position the tap is reported at; a name that
            // is not listed fails with that name.
            var index = items.FindIndex(d => d.DocumentName == name);
            Assert.True(index >= 0, name + " not listed");
            ((IListViewController)list).NotifyRowTapped(index, null);
        });
    }
}
