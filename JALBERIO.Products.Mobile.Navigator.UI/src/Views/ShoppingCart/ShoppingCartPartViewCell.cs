/*
 * A Xamarin.Forms list cell whose layout is declared in compiled XAML and built at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ShoppingCart
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShoppingCartPartViewCell : ViewCell
    {

        public ShoppingCartPartViewCell()
        {
            // Builds the XAML-declared child views; without this call the cell stays empty.
            InitializeComponent();
        }
    }

}
