/*
 * Supplies part-category list rows: the selector returns one shared template for every item,
 * ignoring item and container, and each PartCategoryViewCell gets its layout from its XAML.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.PartsCategory
{
    public class PartsCategoryListDataTemplateSelector: DataTemplateSelector
    {
        readonly DataTemplate _partCategoryTemplate;

        public PartsCategoryListDataTemplateSelector()
        {
            // Built once here and reused for every row.
            _partCategoryTemplate = new DataTemplate(typeof(PartCategoryViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return _partCategoryTemplate;
        }
    }

    public partial class PartCategoryViewCell : ViewCell
    {
        public PartCategoryViewCell ()
		{
			InitializeComponent();
        }
    }
}
