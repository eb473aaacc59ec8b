/*
 * Code-behind for a Xamarin.Forms list cell whose layout is defined in XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactNumberSearchSixNumbersViewCell : ViewCell
    {
        public ContactNumberSearchSixNumbersViewCell()
        {
            // Builds the child views declared in the XAML into this cell.
            InitializeComponent();
        }
    }
}
