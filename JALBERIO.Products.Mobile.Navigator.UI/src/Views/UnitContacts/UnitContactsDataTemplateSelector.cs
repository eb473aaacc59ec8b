/*
 * Supplies the cell template for the unit contacts list, and every row gets a
 * UnitContactsNumberViewCell whatever the item or container.
 */
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitContacts
{
    public class UnitContactsDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Built once in the constructor and returned by every OnSelectTemplate call, so no
        /// template is created per item.
        /// </summary>
        private readonly DataTemplate _selectedItemTemplate;

        /// <summary>
        /// constructor
        /// </summary>
        public UnitContactsDataTemplateSelector()
        {

            _selectedItemTemplate = new DataTemplate(typeof(UnitContactsNumberViewCell));

        }

        /// <summary>
        /// template selector
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {

            // The item and container are ignored, so the same template comes back for each row.
            return _selectedItemTemplate;

        }


    }
}
