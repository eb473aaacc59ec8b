/*
 * Code-behind for a list cell whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public partial class ContactNumberSearchThreeNumbersViewCell : ViewCell
    {
        public ContactNumberSearchThreeNumbersViewCell()
        {
            // Builds the XAML-declared child views.
            InitializeComponent();
        }
    }
}
