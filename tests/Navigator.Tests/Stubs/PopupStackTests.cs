using System;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using Navigator.Launcher;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xunit;

namespace Navigator.Tests.Stubs
{
    /// <summary>
    /// The popup stack on the host's main loop, seen through BaseViewModelEx as the app sees it.
    /// </summary>
    [Collection("App")]
    public class PopupStackTests
    {
        private class PopupProbeViewModel : BaseViewModelEx
        {
            public PopupProbeViewModel() : base(new BaseViewModelArgs(null, null, null, null, null, null))
            {
            }
        }

        [Fact]
        public async Task PushAndPop_KeepTheStackInOrder_AndSendAppearingAndDisappearing()
        {
            var host = await NavigatorHost.StartPlatformAsync();
            try
            {
                var popups = PopupNavigation.Instance;
                var viewModel = new PopupProbeViewModel();
                int appeared = 0, disappeared = 0;
                var (first, second) = await host.RunOnMainAsync(() => (new PopupPage(), new PopupPage { BindingContext = viewModel }));
                foreach (PopupPage page in new[] { first, second })
                {
                    page.Appearing += (s, e) => appeared++;
                    page.Disappearing += (s, e) => disappeared++;
                }

                await await host.RunOnMainAsync(() => popups.PushAsync(first));
                await await host.RunOnMainAsync(() => popups.PushAsync(second));
                await Assert.ThrowsAsync<InvalidOperationException>(() => popups.PushAsync(second));
                Assert.Same(second, popups.PopupStack[popups.PopupStack.Count - 1]);
                Assert.True(viewModel.IsCurrentPopupPageInStack<PopupProbeViewModel>());
                Assert.Equal(2, appeared);

                await await host.RunOnMainAsync(() => popups.PopAsync());
                Assert.False(viewModel.IsCurrentPopupPageInStack<PopupProbeViewModel>());
                Assert.Same(first, popups.PopupStack[popups.PopupStack.Count - 1]);
                Assert.Equal(1, disappeared);

                await await host.RunOnMainAsync(() => popups.PopAllAsync());
                Assert.Empty(popups.PopupStack);
                Assert.Equal(2, disappeared);
                await Assert.ThrowsAsync<IndexOutOfRangeException>(() => popups.PopAsync());
            }
            finally
            {
                host.Stop();
            }
        }
    }
}
