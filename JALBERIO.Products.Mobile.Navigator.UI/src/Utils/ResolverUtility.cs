/*
 * Builds a page from the app's container and binds it to a view model resolved from that same
 * container.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;

namespace JALBERIO.Products.Mobile.Navigator.UI.Utils
{
    public static class ResolverUtility
    {
        public static Xamarin.Forms.Page GetPageWithViewModel<P, V>() where P : Xamarin.Forms.Page where V : BaseViewModelEx
        {
            V viewModel = App.Instance.Container.Resolve<V>();
            P page = App.Instance.Container.Resolve<P>();
            // The page's constructor has already run during Resolve, so it sees no binding context
            // yet.
            page.BindingContext = viewModel;
            return page;
        }
    }
}
