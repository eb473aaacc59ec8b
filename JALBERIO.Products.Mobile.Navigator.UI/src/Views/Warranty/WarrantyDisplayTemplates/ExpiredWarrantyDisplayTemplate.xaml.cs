/*
 * Code-behind for a Xamarin.Forms ContentView whose XAML markup is compiled at build time and
 * loaded when the view is constructed.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.UI.AppIconResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty.WarrantyDisplayTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpiredWarrantyDisplayTemplate : ContentView
    {
        public ExpiredWarrantyDisplayTemplate()
        {
            // Builds the content declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
