/*
 * Routes this page's popup menus to its view model: the sort menu's popup is prepared through the
 * base page, and a chosen item is dispatched by menu id to sorting, filtering with a reload, or a
 * shared listing-option handler.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.AppFramework.ViewContract;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    [ViewFor(typeof(CategoryDocumentListViewModel))]
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        #region Constructor

        public CategoryDocumentListPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Override Methods

        protected override void SetupPopupMenuOptions(string menuId)
        {
            // Only the sort menu id prepares a popup page here; any other id does nothing.
            switch (menuId)
            {
                case MenuConstants.SortMenu:
                    GetPopupPage(menuId);
                    break;

                default:
                    break;
            }
        }

        protected override void OnMenuItemSelected(string menuId, PopupMenuItemViewModel selectedMenuItem)
        {
            if (menuId == MenuConstants.SortMenu)
            {
                ((CategoryDocumentListViewModel)BindingContext).SortMenuSelected(selectedMenuItem);
            }
            else if (menuId == MenuConstants.FilterMenu)
            {
                // The direct cast throws if the binding context is another type.
                var vm = (CategoryDocumentListViewModel)BindingContext;
                vm.FilterMenuSelected(selectedMenuItem);
                // The view model is marked as refreshing after the new filter is applied and
                // before RefreshData runs.
                vm.IsRefreshing = true;
                vm.RefreshData();
            }
            else if (menuId == MenuConstants.ListingOption)
            {
                // Listing options go to a shared helper given this page, not the view model.
                NavigatorUIHelper.ListingOptionMenuHandler(selectedMenuItem, this);
            }
        }

        #endregion
    }
}
