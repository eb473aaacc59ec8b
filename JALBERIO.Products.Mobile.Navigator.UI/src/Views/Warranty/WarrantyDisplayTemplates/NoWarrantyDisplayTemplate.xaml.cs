/*
 * Code-behind for a XAML-defined content view; its constructor builds the compiled markup through
 * InitializeComponent, and it holds no other logic.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty.WarrantyDisplayTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoWarrantyDisplayTemplate : ContentView
    {
        public NoWarrantyDisplayTemplate()
        {
            InitializeComponent();
        }
    }
}
