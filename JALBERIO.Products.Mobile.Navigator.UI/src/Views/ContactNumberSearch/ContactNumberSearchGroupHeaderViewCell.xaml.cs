/*
 * A ViewCell whose layout is defined in its XAML, compiled at build time rather than parsed at
 * runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactNumberSearchGroupHeaderViewCell : ViewCell
    {
        public ContactNumberSearchGroupHeaderViewCell()
        {
            // Builds the cell's view tree from the XAML; without this call the cell stays empty.
            InitializeComponent();
        }
    }
}
