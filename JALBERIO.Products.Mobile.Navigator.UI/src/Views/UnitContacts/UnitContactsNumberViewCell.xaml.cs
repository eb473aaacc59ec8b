/*
 * Code-behind for a Xamarin.Forms list cell whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitContacts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnitContactsNumberViewCell : ViewCell
    {
        public UnitContactsNumberViewCell()
        {
            // Builds the XAML-defined content; without this call the cell is empty.
            InitializeComponent();
        }
    }
}
