/*
 * A StackLayout whose content comes from its paired XAML, compiled at build time and loaded by
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomStackLayout : StackLayout
    {
        public CustomStackLayout()
        {
            InitializeComponent();
        }
    }
}
