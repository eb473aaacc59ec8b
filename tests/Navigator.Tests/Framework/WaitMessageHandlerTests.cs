/*
 * Checks, on the main thread, that nested WaitMessageHandler scopes on one view model keep it busy
 * until the outer scope is disposed. It also checks that the inner scope's message replaces the
 * outer one while it lives.
 */
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using Navigator.Launcher;
using Xunit;

namespace Navigator.Tests.Framework
{
    [Collection("App")]
    public class WaitMessageHandlerTests
    {
        [Fact]
        public async Task NestedScopes_KeepTheViewModelBusyUntilTheOuterOneEnds()
        {
            var host = await NavigatorHost.StartPlatformAsync();
            try
            {
                await host.RunOnMainAsync(() =>
                {
                    // A view model built with only null arguments is enough here, since the test
                    // reads only its busy and message properties.
                    var vm = new LinksDetailViewModel(new BaseViewModelArgs(null, null, null, null, null, null));
                    using (new WaitMessageHandler(vm, "Loading", "Part 1"))
                    {
                        Assert.True(vm.IsBusy);
                        Assert.Equal("Part 1", vm.LoadingSubMessage1);
                        using (new WaitMessageHandler(vm, "Saving"))
                        {
                            Assert.Equal("Saving", vm.LoadingMessage);
                        }

                        Assert.True(vm.IsBusy);
                    }

                    Assert.False(vm.IsBusy);
                    // Once the outer scope ends, the message is cleared to null rather than left
                    // as "Loading".
                    Assert.Null(vm.LoadingMessage);
                });
            }
            finally
            {
                host.Stop();
            }
        }
    }
}
