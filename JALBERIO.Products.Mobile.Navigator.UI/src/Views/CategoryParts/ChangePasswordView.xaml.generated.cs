/*
 * A Xamarin.Forms list cell whose layout is loaded from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryParts
{
    public partial class PartAvailableViewCell : ViewCell
    {
        public PartAvailableViewCell()
        {
            // Builds the XAML-declared controls for this cell.
            InitializeComponent();
        }
    }
}
