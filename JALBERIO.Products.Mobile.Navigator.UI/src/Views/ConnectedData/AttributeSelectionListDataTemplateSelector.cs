/*
 * Picks the row template for a list by returning one template built in the constructor, whatever
 * the item or container.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{    
    public class AttributeSelectionListDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// It is created once and reused, so every selection call returns the same template
        /// instance.
        /// </summary>
        private readonly DataTemplate _attributeViewCellTemplate;

        public AttributeSelectionListDataTemplateSelector()
        {
            _attributeViewCellTemplate = new DataTemplate(typeof(AttributeSelectionViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return _attributeViewCellTemplate;
        }
    }
}
