using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using Navigator.Launcher;
using Xunit;

namespace Navigator.Tests.Core
{
    /// <summary>
    /// BaseViewModel.IsBusy is one counter shared by every view model; it runs in the "App"
    /// collection so that no started app changes the counter meanwhile.
    /// </summary>
    [Collection("App")]
    public class BusyCounterTest
    {
        private class ViewModel : BaseViewModel
        {
            public ViewModel() : base(new BaseViewModelArgs(null, null, null, null, null, null))
            {
            }
        }

        [Fact]
        public async Task NestedBusyScopesStayBusyUntilTheOuterOneEnds()
        {
            var host = await NavigatorHost.StartPlatformAsync();
            try
            {
                await host.RunOnMainAsync(CheckNesting);
            }
            finally
            {
                host.Stop();
            }
        }

        private static void CheckNesting()
        {
            var vm = new ViewModel();
            while (vm.IsBusy)
                vm.IsBusy = false;

            vm.IsBusy = true;
            vm.IsBusy = true;
            vm.IsBusy = false;
            Assert.True(vm.IsBusy);
            Assert.True(new ViewModel().IsBusy);

            vm.IsBusy = false;
            Assert.False(vm.IsBusy);

            vm.IsBusy = false;
            vm.IsBusy = true;
            Assert.True(vm.IsBusy);
            vm.IsBusy = false;
            Assert.False(vm.IsBusy);
        }
    }
}
