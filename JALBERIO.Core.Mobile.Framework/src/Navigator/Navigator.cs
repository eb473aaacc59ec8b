/*
 * Every move keeps one order. The new view model runs OnInitialized before its page is bound, and
 * the leaving page gets OnHideScreen before the stack changes. Pages taken off then get OnClosing
 * and are disposed, and the page left on top gets OnShowScreen. An attached Shown flag on each
 * page is shared with MasterContentPage's Appearing and Disappearing, so each show or hide runs
 * once per change. A view model type with no keyed page is logged and yields null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.Framework.Navigator
{
    /// <summary>
    /// Moves between screens: resolves a view model and the page registered under its type
    /// (Keyed&lt;Page&gt;), binds them, runs the lifecycle and pushes the page on the Detail
    /// NavigationPage of the MasterDetailPage in Application.Current.MainPage; popups go on the
    /// popup stack. All page work runs on the main thread.
    /// </summary>
    public class Navigator : INavigator, ISingletonRegistration
    {
        /// <summary>
        /// Per-page flag, false by default, recording whether OnShowScreen was the last handler
        /// run; SetShown compares against it, so a repeated report of the same state does nothing.
        /// </summary>
        private static readonly BindableProperty ShownProperty = BindableProperty.CreateAttached("Shown", typeof(bool), typeof(Navigator), false);

        private readonly ILifetimeScope _scope;
        private readonly ILogger _logger;

        public Navigator(ILifetimeScope scope, ILogger logger)
        {
            _scope = scope;
            _logger = logger;
        }

        /// <summary>
        /// Read anew on each use. Any other shape of MainPage throws InvalidOperationException,
        /// which reaches the caller as a faulted task.
        /// </summary>
        private static INavigation Detail
        {
            get
            {
                var detail = (Xamarin.Forms.Application.Current?.MainPage as MasterDetailPage)?.Detail as NavigationPage;
                if (detail == null)
                {
                    throw new InvalidOperationException("MainPage is not a MasterDetailPage with a NavigationPage as Detail");
                }

                return detail.Navigation;
            }
        }

        public Task<IViewModel> NavigateTo<T>(params object[] args) where T : IViewModel
        {
            // replace 0: nothing is removed, so the previous page stays under the new one.
            return OnMainThread(() => Show<T>(args, 0));
        }

        public Task<IViewModel> SwitchTo<T>(params object[] args) where T : IViewModel
        {
            // replace 1 removes only the page that was on top before the push.
            return OnMainThread(() => Show<T>(args, 1));
        }

        public Task<IViewModel> SwitchRoot<T>(params object[] args) where T : IViewModel
        {
            // int.MaxValue removes every page under the new one; Take simply stops at the pages
            // that exist.
            return OnMainThread(() => Show<T>(args, int.MaxValue));
        }

        public Task<T> ShowPopup<T>(params object[] args) where T : IViewModel
        {
            return OnMainThread(async () =>
            {
                var (page, viewModel) = Create<T>();
                var popup = page as PopupPage;
                // A page that is not a PopupPage is never pushed. Its view model is disposed and
                // the caller gets default(T), which is null for reference types. When no page was
                // found at all, Create made no view model, so there is nothing to dispose.
                if (popup == null)
                {
                    if (page != null)
                    {
                        _logger.Error($"The page registered for {typeof(T).Name} is not a popup page");
                        viewModel.Dispose();
                    }

                    return default(T);
                }

                // The page under the popup gets no OnHideScreen here; only the popup is marked
                // shown, after its push completes.
                await Initialize(page, viewModel, args);
                await PopupNavigation.Instance.PushAsync(popup);
                await SetShown(popup, true);
                return viewModel;
            });
        }

        public Task ClosePopup()
        {
            return OnMainThread(async () =>
            {
                // Copied before PopAllAsync empties the stack. Only the first entry after Reverse
                // gets OnHideScreen, while every entry is closed and disposed.
                var popups = PopupNavigation.Instance.PopupStack.Reverse().ToList();
                if (popups.Count > 0)
                {
                    await Hide(popups[0]);
                    await PopupNavigation.Instance.PopAllAsync();
                }

                await Close(popups);
                // The bool only fits OnMainThread's Task<TResult>; the public method returns a
                // plain Task, so callers never see it.
                return true;
            });
        }

        public Task NavigateBack()
        {
            return OnMainThread(async () =>
            {
                var navigation = Detail;
                // With one page or none there is nothing to go back to; the root page is never
                // popped here.
                if (navigation.NavigationStack.Count < 2)
                {
                    return false;
                }

                // Hiding before PopAsync makes OnHideScreen come before OnClosing; the page's own
                // Disappearing then finds Shown already false and does nothing.
                await Hide(navigation.NavigationStack.Last());
                var page = await navigation.PopAsync();
                await Close(new[] { page });
                await ShowTop(navigation);
                return true;
            });
        }

        public Task NavigateBackTo<T>() where T : IViewModel
        {
            return OnMainThread(async () =>
            {
                var navigation = Detail;
                var stack = navigation.NavigationStack.ToList();
                // Matches on the bound view model's type, so T or a subtype, and takes the topmost
                // match; in [A, B, C, D] with B's view model of type T the index is 1.
                var index = stack.FindLastIndex(p => p.BindingContext is T);
                if (index < 0)
                {
                    _logger.Warn($"No screen of {typeof(T).Name} to go back to");
                    return false;
                }

                // T's screen is already on top, so nothing changes.
                if (index == stack.Count - 1)
                {
                    return true;
                }

                // For index 1 in [A, B, C, D], closed is [D, C]. D is hidden, C is removed without
                // animation, and PopAsync then takes D off so that B is revealed.
                var closed = stack.Skip(index + 1).Reverse().ToList();
                await Hide(closed[0]);
                foreach (var page in closed.Skip(1))
                {
                    navigation.RemovePage(page);
                }

                await navigation.PopAsync();
                await Close(closed);
                await ShowTop(navigation);
                return true;
            });
        }

        public Task NavigateBackToRoot()
        {
            return OnMainThread(async () =>
            {
                var navigation = Detail;
                // Every page above the root, top first; with only the root there is nothing to
                // close, and the task ends false.
                var closed = navigation.NavigationStack.Skip(1).Reverse().ToList();
                if (closed.Count == 0)
                {
                    return false;
                }

                await Hide(closed[0]);
                await navigation.PopToRootAsync();
                await Close(closed);
                await ShowTop(navigation);
                return true;
            });
        }

        /// <summary>
        /// Pushes T's page, then takes the given number of pages under it out of the history.
        /// </summary>
        private async Task<IViewModel> Show<T>(object[] args, int replace) where T : IViewModel
        {
            var navigation = Detail;
            var (page, viewModel) = Create<T>();
            // No keyed page: nothing is pushed and the caller gets null.
            if (page == null)
            {
                return null;
            }

            await Initialize(page, viewModel, args);
            // On an empty stack LastOrDefault is null, which SetShown ignores.
            await Hide(navigation.NavigationStack.LastOrDefault());

            await navigation.PushAsync(page);
            // The stack is read after the push, top first. Skip(1) passes over the new page and
            // Take(replace) picks that many under it, so [A, B] plus C with replace 1 removes B
            // and leaves [A, C].
            var removed = navigation.NavigationStack.Reverse().Skip(1).Take(replace).ToList();
            foreach (var old in removed)
            {
                navigation.RemovePage(old);
            }

            // Removed pages get OnClosing and Dispose here but no OnHideScreen; the former top
            // page was already hidden before the push.
            await Close(removed);
            // If the page's Appearing already reported it during the push, the flag is true and
            // this call does nothing.
            await SetShown(page, true);
            return viewModel;
        }

        private (Page, T) Create<T>() where T : IViewModel
        {
            // The page is resolved first, so a view model type without a page never gets a view
            // model created.
            if (!_scope.TryResolveKeyed(typeof(T), typeof(Page), out var resolved))
            {
                _logger.Error($"No page is registered for {typeof(T).FullName}");
                return (null, default(T));
            }

            var page = (Page)resolved;
            var viewModel = _scope.Resolve<T>();
            return (page, viewModel);
        }

        /// <summary>
        /// The page is bound once its view model holds what OnInitialized loaded.
        /// </summary>
        private async Task Initialize(Page page, IViewModel viewModel, object[] args)
        {
            await viewModel.OnInitialized(args);
            page.BindingContext = viewModel;
            // Not awaited, so OnInitializedInBackGround keeps running after the page is bound and
            // pushed; its failures are only logged.
            RunInBackground(viewModel, args);
        }

        /// <summary>
        /// In an async void method the catch is what keeps a failure from reaching the main loop.
        /// </summary>
        private async void RunInBackground(IViewModel viewModel, object[] args)
        {
            try
            {
                await viewModel.OnInitializedInBackGround(args);
            }
            catch (Exception ex)
            {
                _logger.Error($"{viewModel.GetType().Name}.OnInitializedInBackGround failed", ex);
            }
        }

        /// <summary>
        /// Runs the view model's OnShowScreen when its page becomes the visible one and its
        /// OnHideScreen when the page is covered or leaves, once each: the navigator and the page's
        /// Appearing and Disappearing (MasterContentPage) both report the change.
        /// </summary>
        public static async Task SetShown(Page page, bool shown)
        {
            // Null pages and pages without an IViewModel binding context are ignored. The flag is
            // set before the await, so a report arriving during the handler does not run it again.
            if (page?.BindingContext is IViewModel viewModel && (bool)page.GetValue(ShownProperty) != shown)
            {
                page.SetValue(ShownProperty, shown);
                await (shown ? viewModel.OnShowScreen() : viewModel.OnHideScreen());
            }
        }

        private static Task Hide(Page page)
        {
            return SetShown(page, false);
        }

        private static Task ShowTop(INavigation navigation)
        {
            return SetShown(navigation.NavigationStack.LastOrDefault(), true);
        }

        private static async Task Close(IEnumerable<Page> pages)
        {
            foreach (var page in pages)
            {
                // Each view model runs OnClosing and then Dispose, in list order, which every
                // caller gives top first.
                if (page.BindingContext is IViewModel viewModel)
                {
                    await viewModel.OnClosing();
                    viewModel.Dispose();
                }
            }
        }

        private static Task<TResult> OnMainThread<TResult>(Func<Task<TResult>> action)
        {
            bool invokeRequired;
            try
            {
                // When reading IsInvokeRequired throws InvalidOperationException, the action runs
                // directly on the calling thread.
                invokeRequired = Device.IsInvokeRequired;
            }
            catch (InvalidOperationException)
            {
                invokeRequired = false;
            }

            // Off the main thread, the whole async action, awaits included, is marshalled there,
            // and its result or fault comes back through the returned task.
            return invokeRequired ? Device.InvokeOnMainThreadAsync(action) : action();
        }
    }
}
