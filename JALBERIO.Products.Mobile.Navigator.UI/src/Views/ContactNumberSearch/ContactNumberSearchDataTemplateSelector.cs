/*
 * Chooses the cell template for contact number search results. Nine templates are built once in
 * the constructor, but OnSelectTemplate returns the phone view cell template for every item, so
 * all rows render with that one cell type.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public class ContactNumberSearchDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _noneSelectedItemTemplate;
        private readonly DataTemplate _oneItemTemplate;
        private readonly DataTemplate _twoItemTemplate;
        private readonly DataTemplate _threeItemTemplate;
        private readonly DataTemplate _fourItemTemplate;
        private readonly DataTemplate _fiveItemTemplate;
        private readonly DataTemplate _sixItemTemplate;
        private readonly DataTemplate _noPublicContactsTemplate;
        private readonly DataTemplate _singleTemplate;

        /// <summary>
        /// The none-selected and one-item fields wrap the same one-number cell type, yet each is a
        /// separate DataTemplate instance.
        /// </summary>
        public ContactNumberSearchDataTemplateSelector()
        {
            _noneSelectedItemTemplate = new DataTemplate(typeof(ContactNumberSearchOneNumberViewCell));
            _oneItemTemplate = new DataTemplate(typeof(ContactNumberSearchOneNumberViewCell));
            _twoItemTemplate = new DataTemplate(typeof(ContactNumberSearchTwoNumbersViewCell));
            _threeItemTemplate = new DataTemplate(typeof(ContactNumberSearchThreeNumbersViewCell));
            _fourItemTemplate = new DataTemplate(typeof(ContactNumberSearchFourNumbersViewCell));
            _fiveItemTemplate = new DataTemplate(typeof(ContactNumberSearchFiveNumbersViewCell));
            _sixItemTemplate = new DataTemplate(typeof(ContactNumberSearchSixNumbersViewCell));
            _noPublicContactsTemplate = new DataTemplate(typeof(ContactNumberSearchNoPublicContactsViewCell));
            _singleTemplate = new DataTemplate(typeof(ContactNumberSearchPhoneViewCell));
        }

        /// <summary>
        /// Neither item nor container is inspected, so null items also get the phone template.
        /// Returning a field built once, rather than a new DataTemplate on each call, gives the
        /// list one stable template instance for every row.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return _singleTemplate;
        }
    }
}
