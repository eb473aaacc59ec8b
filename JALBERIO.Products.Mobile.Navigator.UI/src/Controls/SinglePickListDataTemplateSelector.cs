/*
 * Gives every list item the same template, built once, so each row appears as a
 * SinglePickListViewCell.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    public class SinglePickListDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _template;

        public SinglePickListDataTemplateSelector()
        {
            _template = new DataTemplate(typeof(SinglePickListViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Item and container are ignored; the same instance is returned on every call.
            return _template;
        }
    }
}
