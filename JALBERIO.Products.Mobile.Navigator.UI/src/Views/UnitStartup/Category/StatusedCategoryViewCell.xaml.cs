/*
 * Code-behind for an XAML-compiled ViewCell whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusedCategoryViewCell : ViewCell
    {
        public StatusedCategoryViewCell()
        {
            InitializeComponent();
        }
    }
}
