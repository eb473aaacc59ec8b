/*
 * Supplies the same ContactNumberSearchGroupHeaderViewCell template for every group header,
 * whatever the item or container.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
	public class ContactNumberSearchGroupHeaderTemplateSelector : DataTemplateSelector
	{

		private readonly DataTemplate _dataTemplate;

		public ContactNumberSearchGroupHeaderTemplateSelector()
		{
			// Built once per selector, so every call returns this one template instance.
			_dataTemplate = new DataTemplate(typeof(ContactNumberSearchGroupHeaderViewCell));
		}

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			return _dataTemplate;
		}

	}
}
