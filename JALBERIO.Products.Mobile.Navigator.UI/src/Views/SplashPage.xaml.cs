/*
 * Shows the splash screen while the menu and home pages and their view models are resolved from
 * the container and initialised, then makes the resolved master-detail page the application's main
 * page. OnAppearing runs the work on a background task. Initialize stores the page in
 * masterDetailPage, and the main-thread swap reads it only after Initialize has finished.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.MasterDetails;
using JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashPage : ContentPage
    {
        private IContainerManager container;
        private const int SplashDelayInMillis = 3000;
        /// <summary>
        /// Stays null until Initialize resolves it, so the page must not be shown before that.
        /// </summary>
        private Master masterDetailPage;

        public SplashPage(IContainerManager container)
        {
            InitializeComponent();

            this.container = container;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Task.Run(async () =>
            {
                try
                {
                // The page swap waits for both the three-second minimum and the initialisation, so
                // the splash shows for whichever takes longer; a failure in Initialize is thrown
                // again on the main thread instead of being lost with this task.
                await Task.WhenAll(new List<Task>() { Task.Delay(SplashDelayInMillis), Initialize() });

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    Application.Current.MainPage = masterDetailPage;
                    return;
                });
                return;
                }
                catch (Exception ex)
                {
                    // ExceptionDispatchInfo keeps the original stack trace when the exception is
                    // thrown again on the main thread.
                    MainThread.BeginInvokeOnMainThread(() => ExceptionDispatchInfo.Capture(ex).Throw());
                }
            });
        }

        private async Task Initialize()
        {
            masterDetailPage = container.Resolve<Master>();

            var masterVM = container.Resolve<MenuViewModel>();
            var menuPage = container.Resolve<MenuPage>();
            var homePage = container.Resolve<HomePage>();
            var homeVM = container.Resolve<HomeViewModel>();

            // Each view model follows the same order: OnInitialized is awaited, then it becomes
            // its page's binding context, then OnInitializedInBackGround is awaited.
            await masterVM.OnInitialized();
            menuPage.BindingContext = masterVM;
            await masterVM.OnInitializedInBackGround();

            await homeVM.OnInitialized();
            homePage.BindingContext = homeVM;
            await homeVM.OnInitializedInBackGround();

            masterDetailPage.Master = menuPage;                                       
            // Wrapping the home page in a NavigationPage gives the detail area its own navigation
            // stack.
            masterDetailPage.Detail = new NavigationPage(homePage);

            // The menu view model goes through both initialisation calls again before it also
            // becomes the master-detail page's binding context.
            await masterVM.OnInitialized();
            masterDetailPage.BindingContext = masterVM;
            await masterVM.OnInitializedInBackGround();
        }
    }
}
