using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Behaviors;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using Navigator.Launcher;
using Xamarin.Forms;
using Xunit;

namespace Navigator.Tests.Stubs
{
    /// <summary>
    /// The Expander and the event behavior inside the app's own controls, on the host's main loop.
    /// </summary>
    [Collection("App")]
    public class ExpanderAndBehaviorTests
    {
        [Fact]
        public async Task TappingTheUnitInfoHeader_ShowsTheTemplatedDetailsAndRaisesTapped()
        {
            // The app's resources give the view its styles.
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-stubs-" + Guid.NewGuid().ToString("N")));
            var host = await NavigatorHost.StartAsync();
            try
            {
                var result = await host.RunOnMainAsync(() =>
                {
                    var view = new ProductInfoView { ModelNumberText = "YMC2-S0" };
                    var expander = view.FindByName<Expander>("InfoExpander");
                    int tapped = 0;
                    expander.Tapped += (s, e) => tapped++;
                    bool shownBefore = Texts(expander).Contains("YMC2-S0");
                    TapGestureRecognizer tap = expander.Header.GestureRecognizers.OfType<TapGestureRecognizer>().Single();
                    tap.SendTapped(expander.Header);
                    return (shownBefore, expanded: expander.IsExpanded, shownAfter: Texts(expander).Contains("YMC2-S0"), tapped);
                });

                Assert.False(result.shownBefore);
                Assert.True(result.expanded);
                Assert.True(result.shownAfter);
                Assert.Equal(1, result.tapped);
            }
            finally
            {
                host.Stop();
            }
        }

        [Fact]
        public async Task TypingInTheSearchBar_RunsTheBoundCommandOncePerChange()
        {
            var host = await NavigatorHost.StartPlatformAsync();
            try
            {
                int runs = await host.RunOnMainAsync(() =>
                {
                    int count = 0;
                    var page = new ContentPage { BindingContext = new { RefreshCommand = new Command(() => count++) } };
                    var action = new InvokeCommandAction();
                    action.SetBinding(InvokeCommandAction.CommandProperty, new Binding("BindingContext.RefreshCommand", source: page));
                    var behavior = new EventHandlerBehavior { EventName = "TextChangedEvent" };
                    behavior.Actions.Add(action);
                    var searchBar = new CustomSearchBarControl();
                    searchBar.Behaviors.Add(behavior);

                    searchBar.Text = "ym";
                    searchBar.Text = "ymc";
                    searchBar.Behaviors.Remove(behavior);
                    searchBar.Text = "ymc2";
                    return count;
                });

                Assert.Equal(2, runs);
            }
            finally
            {
                host.Stop();
            }
        }

        private static string[] Texts(Element root)
        {
            return root.Descendants().OfType<Label>().Where(l => l.IsVisible && ParentsVisible(l)).Select(l => l.Text).ToArray();
        }

        private static bool ParentsVisible(Element element)
        {
            for (Element e = element.Parent; e != null; e = e.Parent)
            {
                if (e is VisualElement v && !v.IsVisible)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
