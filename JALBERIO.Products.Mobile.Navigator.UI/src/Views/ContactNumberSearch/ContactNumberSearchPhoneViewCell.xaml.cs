/*
 * Code-behind for a Xamarin.Forms list cell whose content is defined in its paired XAML.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public partial class ContactNumberSearchPhoneViewCell : ViewCell
    {
        public ContactNumberSearchPhoneViewCell()
        {
            // Builds the XAML-defined views; controls named in the markup stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
