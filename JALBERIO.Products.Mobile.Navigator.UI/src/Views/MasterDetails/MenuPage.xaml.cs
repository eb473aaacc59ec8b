/*
 * Side menu of a master-detail layout that routes menu taps. Home replaces the detail area with a
 * new navigation page. Other entries pop the detail stack to its root and ask the root's
 * HomeViewModel to navigate. A completion callback set on the MenuViewModel hides the menu.
 */
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.MasterDetails;
using JALBERIO.Products.Mobile.Navigator.UI.Converters;
using JALBERIO.Products.Mobile.Navigator.UI.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.MasterDetails
{
	[ViewFor(typeof(MenuViewModel))]
	public partial class MenuPage : NavMasterContentPage, ISelfRegistration
	{
		private MenuViewModel viewModel;
		public MenuPage()
		{
			InitializeComponent();

		}

		protected override void OnBindingContextChanged()
		{
			viewModel = BindingContext as MenuViewModel;
			viewModel.OnSessionOperationComplete = OnSessionOperationComplete;
			base.OnBindingContextChanged();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			// Drops the callback so the view model stops calling into this page once it has left
			// the screen.
			viewModel.OnSessionOperationComplete = null;
		}

		private void OnSessionOperationComplete()
		{
			Master.Instance.IsPresented = false;
			ForceLayout();
		}
		/// <summary>
		/// Acts only when the first detail page is bound to a HomeViewModel. After popping to root,
		/// it skips navigating if the top page's context is already of type T, or if navigateToPage
		/// is false, leaving just the pop.
		/// </summary>
		private async Task NavigateToPage<T>(bool navigateToPage = true) where T : BaseViewModelEx
		{
			var navigation = Master.Instance?.Detail?.Navigation;
			if (navigation?.NavigationStack?.Any() == true &&
				navigation?.NavigationStack?.FirstOrDefault()?.BindingContext is HomeViewModel vm)
			{
				await navigation?.PopToRootAsync();
				if (Master.Instance?.Detail?.Navigation?.NavigationStack?.ToList()
							.LastOrDefault()?.BindingContext?.GetType() != typeof(T) && navigateToPage)
				{
					await vm.HomeMenuNavigationAsync<T>();
				}
			}
		}

		private async void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Hides the menu first, so it closes whichever entry was tapped.
			Master.Instance.IsPresented = false;

			if (e?.Item is PageModel menuItem)
			{
				Page page = null;
				App.Instance.Container.Resolve<HomeViewModel>();
				switch (menuItem.MenuItem)
				{

					case MenuListItemEnum.Home:
						page = ResolverUtility.GetPageWithViewModel<HomePage, HomeViewModel>();
						break;

					case MenuListItemEnum.UnitInformation:
						await NavigateToPage<UnitSearchViewModel>();
						break;

					case MenuListItemEnum.Contact:
						await NavigateToPage<ContactNumberSearchViewModel>();
						break;

					case MenuListItemEnum.CompanyLinks:
						await NavigateToPage<LinksViewModel>();
						break;
					case MenuListItemEnum.FAQ:
						await NavigateToPage<FAQViewModel>();
						break;
					case MenuListItemEnum.About:
						await NavigateToPage<AboutViewModel>();
						break;
					case MenuListItemEnum.Settings:
						await NavigateToPage<SettingsPageViewModel>();
						break;

				}
				// Only the Home case sets page. The other cases navigate inside the existing
				// detail stack and return here without replacing Detail.
				if (page == null)
				{
					return;
				}
				Master.Instance.Detail = new NavigationPage(page);
			}
		}
	}
}
