/*
 * Gives every item in the category document list the same generic file cell template, built once
 * in the constructor and reused.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    public class CategoryDocumentListDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _genericFileTypeViewCell;

        public CategoryDocumentListDataTemplateSelector()
        {
            _genericFileTypeViewCell = new DataTemplate(typeof(GenericFileTypeViewCell));
        }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The item is ignored, so every entry gets the same template.
            return _genericFileTypeViewCell;
        }
    }
}
