/*
 * Code-behind for another list cell, defined wholly by its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FutureCategoryViewCell : ViewCell
    {
        public FutureCategoryViewCell()
        {
            // Creates the XAML-declared child views for this cell.
            InitializeComponent();
        }
    }
}
