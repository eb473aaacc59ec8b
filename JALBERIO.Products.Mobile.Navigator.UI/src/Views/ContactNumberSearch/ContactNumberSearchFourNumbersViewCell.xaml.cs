/*
 * Xamarin.Forms list cell whose whole layout is defined in its paired XAML markup.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public partial class ContactNumberSearchFourNumbersViewCell : ViewCell
    {
        public ContactNumberSearchFourNumbersViewCell()
        {
            // Builds the XAML-declared view tree, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
