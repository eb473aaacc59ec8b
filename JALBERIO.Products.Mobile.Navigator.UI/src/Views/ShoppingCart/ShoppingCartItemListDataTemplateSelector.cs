/*
 * Supplies the cart list's row template: every item, whatever its type or container, is shown with
 * one shared part view cell template.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ShoppingCart
{
    public class ShoppingCartItemListDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _partTemplate;

        public ShoppingCartItemListDataTemplateSelector()
        {
            // Built once here, so every selection returns the same template instance.
            this._partTemplate = new DataTemplate(typeof(ShoppingCartPartViewCell));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return _partTemplate;
        }
    }
}
