/*
 * Drives the running app through its drawer, the Home tiles and the Settings page, each fact in
 * its own AppRun against the backend at BackendServer.DefaultUrl. Each fact checks the screen
 * reached and what was left behind: requests recorded in DeviceHandoff, files the backend stored,
 * saved preferences and popups on the stack. Taps are simulated by setting a list's selection,
 * calling NotifyRowTapped, SendClicked or SendTapped, or executing a view model command, on the
 * main thread through run.Main. The last fact rewrites the versions file on disk before the run
 * starts, so it restores the file and clears any popup in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.AppUpdate;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.FAQModel;
using JALBERIO.Products.Mobile.Navigator.UI;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Themes;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch;
using JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome;
using JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch;
using Navigator.Backend;
using Navigator.Launcher;
using Plugin.Toast;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Navigator.Tests.Jobs.PageTree;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// The drawer and the Home tiles (contacts, links, FAQ, about, settings) and the
    /// forced app update, from the launcher, against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class DrawerAndSettingsTest
    {
        /// <summary>
        /// Sets the text of the search entry nested inside the CustomSearchBarControl named
        /// SearchField. Callers run it on the main thread through run.Main, and the assertions that
        /// follow expect the view model's list to react to it.
        /// </summary>
        static void Search(Element page, string text) => ((Entry)((CustomSearchBarControl)page.FindByName("SearchField")).FindByName("SearchEntry")).Text = text;

        [Fact]
        public Task DrawerItemsOpenTheirScreensFromAnyPage() => AppRun.RunAsync(async run =>
        {
            // Single fails the test unless the drawer's layout holds exactly one ListView.
            var list = await run.Main(() => Descendants<ListView>(Master.Instance.Master).Single());
            // Maps each drawer item to the page type that tapping it must leave as the current
            // page. The separator row has no entry here, which is why it is excluded from the loop
            // below.
            var expected = new Dictionary<MenuListItemEnum, Type>
            {
                [MenuListItemEnum.UnitInformation] = typeof(UnitSearchPage),
                [MenuListItemEnum.Contact] = typeof(ContactNumberSearchPage),
                [MenuListItemEnum.CompanyLinks] = typeof(LinksPage),
                [MenuListItemEnum.FAQ] = typeof(FAQPage),
                [MenuListItemEnum.About] = typeof(AboutPage),
                [MenuListItemEnum.Settings] = typeof(SettingsPage),
                [MenuListItemEnum.Home] = typeof(HomePage)
            };
            // The list's rows are copied on the main thread, so later IndexOf and FindIndex calls
            // work on a stable list.
            var items = await run.Main(() => ((IEnumerable<PageModel>)list.ItemsSource).ToList());
            // Eight rows are expected, one of which has an Id below zero and is tapped at the end
            // as the separator.
            Assert.Equal(8, items.Count);
            // Each item from the previous item's page; Home last, then FAQ from the new Home.
            foreach (var item in items.Where(i => i.Id > 0).Concat(items.Where(i => i.Id == 0 || i.MenuItem == MenuListItemEnum.FAQ)))
            {
                // The drawer is presented before each tap, and the wait below also needs
                // IsPresented back to false, so each tap must both navigate and close the drawer.
                await run.Main(() =>
                {
                    Master.Instance.IsPresented = true;
                    // NotifyRowTapped takes the row's index in ItemsSource, so it is found in the
                    // same copied list; no cell is passed.
                    list.NotifyRowTapped(items.IndexOf(item), null);
                });
                // The failure message is the item's enum name, which shows which drawer entry did
                // not arrive or did not close the drawer.
                Assert.True(await run.WaitFor(() => expected[item.MenuItem].IsInstanceOfType(run.Host.CurrentPage) && !Master.Instance.IsPresented), item.MenuItem.ToString());
            }
            // The separator does nothing.
            await run.Main(() => list.NotifyRowTapped(items.FindIndex(i => i.Id < 0), null));
            // A no-op tap gives nothing to wait for, so a fixed pause lets any navigation happen
            // before checking that FAQ, the page the loop ended on, is still current.
            await Task.Delay(300);
            Assert.IsType<FAQPage>(run.Host.CurrentPage);
            // The data's newest version is this one: no update popup.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }, BackendServer.DefaultUrl);

        [Fact]
        public Task ContactsAreGroupedFilteredAndDialled() => AppRun.RunAsync(async run =>
        {
            // The wait also needs ContactItems to be filled, since the page can appear before its
            // data does.
            await run.HomeTileAsync(MenuListItemEnum.Contacts);
            await run.Until(() => run.Host.CurrentPage is ContactNumberSearchPage && run.Vm<ContactNumberSearchViewModel>().ContactItems?.Count > 0);
            var page = run.Host.CurrentPage;
            var vm = run.Vm<ContactNumberSearchViewModel>();
            // The unfiltered group count is the baseline both searches are compared against.
            var all = vm.ContactItems.Count;
            // The GV brand group must list its contacts in exactly this order: Technical Support,
            // then Warranty.
            var gv = vm.ContactItems.First(g => g.Brand.ModelNumber == "GV");
            Assert.Equal(new[] { "Technical Support", "Warranty" }, gv.ContactList.Select(c => c.Description));

            // A one-letter query must leave the list unchanged. Because nothing is expected to
            // happen, a fixed 1.5 second pause gives any filtering time to take effect before the
            // count is compared.
            await run.Main(() => Search(page, "C"));
            await Task.Delay(1500);
            Assert.Equal(all, vm.ContactItems.Count);
            await run.Main(() => Search(page, "Chiller"));
            // A whole word must narrow the list to a non-empty subset, and every remaining group's
            // SearchString must contain it, ignoring case.
            await run.Until(() => vm.ContactItems.Count > 0 && vm.ContactItems.Count < all);
            Assert.All(vm.ContactItems, g => Assert.Contains("chiller", g.Brand.SearchString, StringComparison.OrdinalIgnoreCase));

            // Dialling the first contact of the first filtered group must record a PhoneDialer
            // request whose text ends with the number and ";1".
            await run.Main(() => vm.PhoneCommand.Execute(vm.ContactItems[0].ContactList[0]));
            Assert.Contains("PhoneDialer: 1-800-555-0101;1", DeviceHandoff.Requests);
            // A phone number of a single space must not be dialled; an alert mentioning "number"
            // must appear among this run's dialogs instead.
            await run.Main(() => vm.PhoneCommand.Execute(new PhoneExtension { Phone = " " }));
            await run.Until(() => run.Dialogs.Any(d => d.Contains("[alert]") && d.Contains("number")));
        }, BackendServer.DefaultUrl);

        [Fact]
        public Task LinkGroupsShowTheirLinksAndOpenOne() => AppRun.RunAsync(async run =>
        {
            await run.HomeTileAsync(MenuListItemEnum.CompanyLinks);
            await run.Until(() => run.Host.CurrentPage is LinksPage && run.Vm<LinksViewModel>().Items?.Count > 0);
            // On the main thread, the tile control must show the view model's own Items
            // collection. Selecting the first group in the CollectionView acts as the tap, and
            // that group is returned for the checks on the detail page.
            var group = await run.Main(() =>
            {
                var tiles = (TilesControl)run.Host.CurrentPage.FindByName("TileControl");
                Assert.Same(run.Vm<LinksViewModel>().Items, tiles.TilesItemsSource);
                var first = run.Vm<LinksViewModel>().Items[0];
                ((CollectionView)tiles.FindByName("TileList")).SelectedItem = first;
                return first;
            });
            await run.Until(() => run.Host.CurrentPage is LinksDetailPage);
            var detail = (LinksDetailPage)run.Host.CurrentPage;
            // Assert.Same requires the detail view model to receive the very group object that was
            // selected.
            Assert.Same(group, run.Vm<LinksDetailViewModel>().Items);
            var labels = await run.Main(() => Descendants<Label>(detail).Select(l => l.Text).ToList());
            // Every link name in the group must be the text of some label on the detail page.
            Assert.All(group.AddressLinks, link => Assert.Contains(link.Name, labels));

            // Opening the second link must pass its Address unchanged to the Launcher, as recorded
            // in DeviceHandoff.
            await run.Main(() => run.Vm<LinksDetailViewModel>().OpenLinkCommand.Execute(group.AddressLinks[1]));
            await run.Until(() => DeviceHandoff.Requests.Contains("Launcher: " + group.AddressLinks[1].Address));
        }, BackendServer.DefaultUrl);

        [Fact]
        public Task FaqShowsExpandsAndFilters() => AppRun.RunAsync(async run =>
        {
            await run.HomeTileAsync(MenuListItemEnum.FAQ);
            await run.Until(() => run.Host.CurrentPage is FAQPage);
            var page = run.Host.CurrentPage;
            var vm = run.Vm<FAQViewModel>();
            // Only expanders bound to FAQIndexModel inside stkMainLayout are counted, so the
            // nested question expanders do not inflate the topic count.
            var topics = await run.Main(() => Descendants<Expander>((Element)page.FindByName("stkMainLayout")).Where(e => e.BindingContext is FAQIndexModel).ToList());
            Assert.Equal(vm.FAQList.Count, topics.Count);
            Assert.True(topics.Count > 5);
            // Each Getting Started question shows once, and Product features asks about itself.
            Assert.Equal(vm.FAQList[0].Questions.Count, vm.FAQList[0].Questions.Select(x => x.Question).Distinct().Count());
            // Single fails unless exactly one topic has IndexId 4. Its first question must contain
            // that topic's IndexName.
            var features = vm.FAQList.Single(t => t.IndexId == 4);
            Assert.Contains(features.IndexName, features.Questions[0].Question);

            // The header's last tap recognizer is fired on the header. Expansion is asserted
            // without waiting, so it must complete within this main-thread call.
            await run.Main(() => ((TapGestureRecognizer)topics[0].Header.GestureRecognizers.Last()).SendTapped(topics[0].Header));
            Assert.True(topics[0].IsExpanded);
            // The expanded first topic must hold one question expander for each of its questions.
            var questions = await run.Main(() => Descendants<Expander>(topics[0]).Count(e => e.BindingContext is FAQQuestionModel));
            Assert.Equal(vm.FAQList[0].Questions.Count, questions);

            var warranty = vm.FAQList.Single(t => t.IndexId == 7);
            // The query is the first 12 characters of the second question of topic 7. Substring
            // throws if that question is shorter than 12 characters.
            await run.Main(() => Search(page, warranty.Questions[1].Question.Substring(0, 12)));
            // The filtered list must be shorter than the full topic list captured earlier, and it
            // must still include topic 7.
            await run.Until(() => vm.FAQList.Count < topics.Count && vm.FAQList.Any(t => t.IndexId == 7));
            // The topic expanders are recounted after the search and must match the filtered list,
            // so the view must follow the collection.
            Assert.Equal(vm.FAQList.Count, await run.Main(() => Descendants<Expander>((Element)page.FindByName("stkMainLayout")).Count(e => e.BindingContext is FAQIndexModel)));
        }, BackendServer.DefaultUrl);

        [Fact]
        public Task AboutShowsVersionAndReachesSupport() => AppRun.RunAsync(async run =>
        {
            await run.HomeTileAsync(MenuListItemEnum.About);
            await run.Until(() => run.Host.CurrentPage is AboutPage);
            var rows = run.Vm<AboutViewModel>().AboutUsItemList.ToList();
            // The first row must report version 1.0.0.
            Assert.Equal("1.0.0", rows[0].Value);
            var labels = await run.Main(() => Descendants<Label>(run.Host.CurrentPage).Select(l => l.Text).ToList());
            // Each row's key must appear as the text of a label on the page.
            Assert.All(rows, r => Assert.Contains(r.Key, labels));

            // Both rows go through the same SendEmailCommand. The wait is on row 3's mailto
            // launch, and row 2's dialler request is checked only after that.
            await run.Main(() => run.Vm<AboutViewModel>().SendEmailCommand.Execute(rows[2]));
            await run.Main(() => run.Vm<AboutViewModel>().SendEmailCommand.Execute(rows[3]));
            await run.Until(() => DeviceHandoff.Requests.Any(r => r.StartsWith("Launcher: mailto:" + rows[3].Value)));
            Assert.Contains("PhoneDialer: " + rows[2].Value, DeviceHandoff.Requests);
        }, BackendServer.DefaultUrl);

        [Fact]
        public Task ThemeChosenIsAppliedKeptAndBackAtTheNextStart() => AppRun.RunAsync(async run =>
        {
            await run.HomeTileAsync(MenuListItemEnum.Settings);
            await run.Until(() => run.Host.CurrentPage is SettingsPage);
            // The second child of ButtonGrid is clicked; the assertions show that it selects
            // DarkModeTheme and stores ThemeKey as "1".
            await run.Main(() => ((Button)((Grid)run.Host.CurrentPage.FindByName("ButtonGrid")).Children[1]).SendClicked());
            await run.Until(() => Application.Current.Resources is DarkModeTheme);
            Assert.Equal("1", Preferences.Get("ThemeKey", null));
            // The replaced resource dictionary must still define the Primary key.
            Assert.True(Application.Current.Resources.ContainsKey("Primary"));

            // Stopping the host and starting it again, as a new process would, must bring the dark
            // theme back from the stored preference.
            run.Host.Stop();
            await run.StartAppAsync();
            await run.Until(() => Application.Current.Resources is DarkModeTheme);
        }, BackendServer.DefaultUrl);

        [Fact]
        public Task DiagnosticsUploadPostsTheZippedLogsOrSaysOffline() => AppRun.RunAsync(async run =>
        {
            await run.HomeTileAsync(MenuListItemEnum.Settings);
            await run.Until(() => run.Host.CurrentPage is SettingsPage);
            var send = await run.Main(() =>
            {
                var page = run.Host.CurrentPage;
                // The button whose CommandParameter is 3 must reveal DiagnosticView. That view's
                // only button sends the logs and is returned for both attempts.
                Descendants<Button>((Element)page.FindByName("ButtonList")).Single(b => Equals(b.CommandParameter, 3)).SendClicked();
                var view = (ContentView)page.FindByName("DiagnosticView");
                Assert.True(view.IsVisible);
                return Descendants<Button>(view).Single();
            });
            await run.Main(() => send.SendClicked());
            // The success dialog names the uploaded file, whose name contains "LogFile_".
            await run.Until(() => run.Dialogs.Any(d => d.Contains("LogFile_")));
            // Exactly one zip must have landed under errorreports in this run's backend folder,
            // and its file name must appear in the latest dialog.
            var stored = Directory.GetFiles(Path.Combine(run.Store, "backend", "errorreports"), "*.zip", SearchOption.AllDirectories).Single();
            Assert.Contains(Path.GetFileName(stored), run.Dialogs.Last());
            // ZIP archives begin with the bytes "PK", so this checks that the stored file is an
            // archive and not just any upload.
            Assert.Equal("PK", new string(File.ReadAllBytes(stored).Take(2).Select(b => (char)b).ToArray()));

            // The toast count is taken before the offline attempt, so only a new toast satisfies
            // the wait.
            var toasts = ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count;
            // Connectivity.NetworkAccess is process-wide, so the finally block restores Internet
            // for the checks and tests that follow.
            Connectivity.NetworkAccess = NetworkAccess.None;
            try
            {
                await run.Main(() => send.SendClicked());
                await run.Until(() => ((StandInToastPopUp)CrossToastPopUp.Current).Messages.Count > toasts);
            }
            finally
            {
                Connectivity.NetworkAccess = NetworkAccess.Internet;
            }
            // Still exactly one file, so the offline attempt must not have stored anything on the
            // backend.
            Assert.Single(Directory.GetFiles(Path.Combine(run.Store, "backend", "errorreports"), "*", SearchOption.AllDirectories));
        }, BackendServer.DefaultUrl);

        [Fact]
        public async Task NewerVersionBlocksTheAppWithTheUpdatePopupUntilCurrent()
        {
            // Raising the android entry in the versions file to 2.0.0 before the app starts is
            // what brings up the update popup awaited below. The original text is kept so it can
            // be restored.
            var versions = Path.Combine(AppContext.BaseDirectory, "Data", "appversions.json");
            var original = File.ReadAllText(versions);
            File.WriteAllText(versions, original.Replace("\"android\": \"1.0.0\"", "\"android\": \"2.0.0\""));
            try
            {
                await AppRun.RunAsync(async run =>
                {
                    try
                    {
                        // The popup must be on top of the popup stack and must also appear in the
                        // host's record of appeared pages.
                        await run.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is AppUpdatePopupPage);
                        Assert.Contains(run.Host.Appeared, p => p is AppUpdatePopupPage);

                        // The device back key must neither dismiss the popup nor finish the
                        // activity, so after the pause the popup is the stack's only page.
                        await run.Host.PressBackAsync();
                        await Task.Delay(300);
                        Assert.IsType<AppUpdatePopupPage>(PopupNavigation.Instance.PopupStack.Single());
                        Assert.False(run.Host.Activity.IsFinishing);

                        // Update must open the AndroidAppUrl preference in the browser, as
                        // recorded in DeviceHandoff.
                        await run.Main(() => ((AppUpdatePopupViewModel)PopupNavigation.Instance.PopupStack[0].BindingContext).UpdateCommand.Execute(null));
                        await run.Until(() => DeviceHandoff.Requests.Contains("Browser: " + Preferences.Get("AndroidAppUrl", "?")));

                        // Back from the store with the version current: the check on resume lifts the block.
                        var android = new Android.App.Instrumentation();
                        await run.Main(() => { android.CallActivityOnPause(run.Host.Activity); android.CallActivityOnStop(run.Host.Activity); });
                        // The file is restored between stop and start, so a version check on
                        // either the start or the resume callback already reads 1.0.0.
                        File.WriteAllText(versions, original);
                        await run.Main(() => { android.CallActivityOnStart(run.Host.Activity); android.CallActivityOnResume(run.Host.Activity); });
                        await run.Until(() => PopupNavigation.Instance.PopupStack.Count == 0);
                    }
                    finally
                    {
                        // PopupNavigation.Instance is a process-wide singleton, so any popup left
                        // by a failure is popped without animation to keep it out of later tests.
                        await run.Main(() =>
                        {
                            if (PopupNavigation.Instance.PopupStack.Count > 0)
                                PopupNavigation.Instance.PopAllAsync(false);
                        });
                    }
                }, BackendServer.DefaultUrl);
            }
            finally
            {
                // Restores the file even if the run throws before the inner restore is reached.
                File.WriteAllText(versions, original);
            }
        }
    }
}
