/*
 * A list cell whose layout comes from XAML markup that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactNumberSearchOneNumberViewCell : ViewCell
    {
        public ContactNumberSearchOneNumberViewCell()
        {
            // Builds the cell's view tree from its XAML markup.
            InitializeComponent();
        }
    }
}
