/*
 * Starts the app and finds every Page type in the app assembly that carries a ViewForAttribute. On
 * the main thread, it builds each page as navigation does: the page is resolved keyed by its view
 * model type from the app's lifetime scope, and a view model resolved from that scope becomes its
 * binding context. Failures are collected instead of thrown, so one run reports every page that
 * fails to build or resolves to a different page type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Products.Mobile.Navigator.UI;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using Navigator.Launcher;
using Xamarin.Forms;
using Xunit;

namespace Navigator.Tests.UI
{
    /// <summary>
    /// Every page that carries [ViewFor] is built as the navigator builds it: the page keyed by its
    /// view model type and the view model from the running app's container, then bound.
    /// </summary>
    [Collection("App")]
    public class ViewForPagesTest
    {
        [Fact]
        public async Task EachViewForPageBuildsWithItsViewModel()
        {
            // Each run gets its own data directory, named with a new Guid, kept apart from other
            // runs.
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", Path.Combine(Path.GetTempPath(), "navigator-pages-" + Guid.NewGuid().ToString("N")));
            var host = await NavigatorHost.StartAsync();
            try
            {
                // Pages are built only after home shows, by which time the app and its container
                // are running.
                Assert.True(await host.WaitForAsync(() => host.CurrentPage is HomePage, TimeSpan.FromSeconds(30)));
                var pageTypes = typeof(App).Assembly.GetTypes()
                    .Where(t => typeof(Page).IsAssignableFrom(t) && t.GetCustomAttribute<ViewForAttribute>() != null)
                    .ToList();
                // At least 30 pages must match, so a short or empty match fails instead of passing
                // with nothing checked.
                Assert.True(pageTypes.Count >= 30);

                var failures = await host.RunOnMainAsync(() =>
                {
                    var scope = ((App)Xamarin.Forms.Application.Current).Container.Resolve<ILifetimeScope>();
                    var failed = new List<string>();
                    foreach (var pageType in pageTypes)
                    {
                        var viewModelType = pageType.GetCustomAttribute<ViewForAttribute>().VM;
                        try
                        {
                            var page = (Page)scope.ResolveKeyed(viewModelType, typeof(Page));
                            page.BindingContext = scope.Resolve(viewModelType);
                            if (page.GetType() != pageType)
                            {
                                failed.Add($"{viewModelType.Name} resolves {page.GetType().Name}, not {pageType.Name}");
                            }
                        }
                        catch (Exception ex)
                        {
                            // GetBaseException reports the innermost cause instead of a wrapping
                            // exception.
                            failed.Add($"{pageType.Name}: {ex.GetBaseException().GetType().Name}: {ex.GetBaseException().Message}");
                        }
                    }
                    return failed;
                });
                // The message lists every failure, one per line.
                Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
            }
            finally
            {
                // The host stops even when an assertion fails.
                host.Stop();
            }
        }
    }
}
