/*
 * Code-behind for a list cell whose layout and bindings live entirely in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableToAnswerViewCell : ViewCell
    {
        public AvailableToAnswerViewCell()
        {
            // Builds the controls declared in the companion XAML.
            InitializeComponent();
        }
    }
}
