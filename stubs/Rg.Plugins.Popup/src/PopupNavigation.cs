// Stands in for Rg.Plugins.Popup: the popup navigation stack, kept in memory; pages get Appearing/Disappearing as a device would send them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupAnimation
    {
    }

    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();
    }

    /// <summary>
    /// Keeps the open popups, top last. Pushing parents the page to the application so bindings and resources resolve.
    /// </summary>
    public class PopupNavigationImpl : IPopupNavigation
    {
        private readonly List<PopupPage> popupStack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (popupStack)
                {
                    return popupStack.ToList();
                }
            }
        }

        /// <summary>
        /// The animate flag and the page's Animation are ignored, so the page is listed and gets
        /// Appearing at once, unlike Rg.Plugins.Popup, which plays the animation before the push
        /// completes.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            return OnMainThread(() =>
            {
                lock (popupStack)
                {
                    if (popupStack.Contains(page))
                    {
                        throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                    }

                    popupStack.Add(page);
                }

                if (page.Parent == null)
                {
                    page.Parent = Application.Current;
                }

                page.SendAppearing();
            });
        }

        public async Task PopAsync(bool animate = true)
        {
            PopupPage top = PopupStack.LastOrDefault();
            if (top == null)
            {
                throw new IndexOutOfRangeException("No Page in PopupStack");
            }

            await RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            if (PopupStack.Count == 0)
            {
                throw new IndexOutOfRangeException("No Page in PopupStack");
            }

            foreach (PopupPage page in PopupStack.Reverse())
            {
                await RemovePageAsync(page, animate);
            }
        }

        /// <summary>
        /// As with pushing, animate is ignored: Disappearing is sent straight away with no exit
        /// animation.
        /// </summary>
        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            return OnMainThread(() =>
            {
                lock (popupStack)
                {
                    if (!popupStack.Remove(page))
                    {
                        throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
                    }
                }

                page.SendDisappearing();
                if (page.Parent == Application.Current)
                {
                    page.Parent = null;
                }
            });
        }

        private static Task OnMainThread(Action action)
        {
            bool invokeRequired;
            try
            {
                // With no Xamarin.Forms platform set up, this property throws
                // InvalidOperationException; the catch below turns that into running the action
                // inline, where Rg.Plugins.Popup would not run at all.
                invokeRequired = Device.IsInvokeRequired;
            }
            catch (InvalidOperationException)
            {
                // No platform (plain tests): run here.
                invokeRequired = false;
            }

            if (!invokeRequired)
            {
                action();
                return Task.CompletedTask;
            }

            var done = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            return done.Task;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return Services.PopupNavigation.Instance.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return Services.PopupNavigation.Instance.PopAsync(animate);
        }
    }
}
