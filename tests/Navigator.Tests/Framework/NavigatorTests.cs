/*
 * Starts the whole app through the launcher host and drives its INavigator on the main thread. It
 * opens the document viewer with arguments, goes back to Home, then shows and cancels a pick-list
 * popup. Each step waits up to 30 seconds for the current page or the popup stack to change. It
 * then checks that the page's binding context is both the view model navigation returned and the
 * one BaseViewModel records as shown. The host is stopped in finally, so a failing assert does not
 * leave the app running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Droid;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using Navigator.Launcher;
using Rg.Plugins.Popup.Services;
using Xunit;

namespace Navigator.Tests.Framework
{
    /// <summary>
    /// The navigator of the started app, moving between the app's own screens.
    /// </summary>
    [Collection("App")]
    public class NavigatorTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        [Fact]
        public async Task NavigateToBackAndPopup_RunTheScreensAndThePopupStack()
        {
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-nav-" + Guid.NewGuid().ToString("N")));
            var host = await NavigatorHost.StartAsync();
            try
            {
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage, Timeout));
                var navigator = MainActivity._container.Resolve<INavigator>();

                // RunOnMainAsync wraps the navigation task in a task of its own, so two awaits are
                // needed: one for the main-thread call and one for the navigation.
                var document = (DocumentViewPageVM)await await host.RunOnMainAsync(() => navigator.NavigateTo<DocumentViewPageVM>("manual.pdf", "Manual", false));
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is DocumentViewerPage, Timeout));
                Assert.Same(document, host.CurrentPage.BindingContext);
                Assert.Equal("Manual", document.DocumentHeaderText);
                Assert.Equal("manual.pdf", document.PdfDocumentPath);
                Assert.Same(document, ShownViewModel());
                // NavigateTo is expected to return null for this view model.
                Assert.Null(await await host.RunOnMainAsync(() => navigator.NavigateTo<StartupCategoryQuestionsListViewModel>()));

                await await host.RunOnMainAsync(() => navigator.NavigateBack());
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage, Timeout));
                Assert.Same(host.CurrentPage.BindingContext, ShownViewModel());

                var items = new ObservableSelectedItemCollection<string, string>(new List<string> { "A", "B" });
                var pick = await await host.RunOnMainAsync(() => navigator.ShowPopup<SinglePickListViewModel>("Pick", items, false));
                Assert.IsType<SinglePickListPage>(PopupNavigation.Instance.PopupStack.Last());
                Assert.Same(pick, PopupNavigation.Instance.PopupStack.Last().BindingContext);
                var closed = false;
                // The close callback is set before Cancel runs, so the wait below can see both the
                // callback and the emptied popup stack.
                pick.OnPopupClose = () => closed = true;
                await host.RunOnMainAsync(() => pick.CancelCommand.Execute(null));
                Assert.True(await host.WaitForAsync(() => closed && PopupNavigation.Instance.PopupStack.Count == 0, Timeout));
                // Any exception the host caught during the steps above fails the test here.
                Assert.Empty(host.Errors);
            }
            finally
            {
                host.Stop();
            }
        }

        /// <summary>
        /// The view model that last had OnShowScreen: BaseViewModel keeps it to route busy changes.
        /// </summary>
        private static object ShownViewModel() => typeof(BaseViewModel).GetField("_currentViewModel", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }
}
