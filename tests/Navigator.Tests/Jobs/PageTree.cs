using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Navigator.Launcher;
using Xamarin.Forms;
using Xunit;

namespace Navigator.Tests.Jobs
{
    /// <summary>
    /// How the job tests read a screen: the elements under a page, and waiting for one to appear.
    /// </summary>
    static class PageTree
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        /// <summary>
        /// The elements of type T under root (root itself left out), depth first.
        /// </summary>
        public static IEnumerable<T> Descendants<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T match)
                    yield return match;
                foreach (var inner in Descendants<T>(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// Waits until find gives something; on timeout fails with the dialogs and errors shown.
        /// </summary>
        public static async Task<T> WaitForAsync<T>(NavigatorHost host, Func<T> find) where T : class
        {
            T found = null;
            Assert.True(await host.WaitForAsync(() => (found = find()) != null, Wait), "timed out; dialogs: " + string.Join(" | ", host.Dialogs) + "; errors: " + string.Join(" | ", host.Errors));
            return found;
        }
    }
}
