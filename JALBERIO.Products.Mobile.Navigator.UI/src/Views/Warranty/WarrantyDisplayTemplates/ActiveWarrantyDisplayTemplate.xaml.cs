/*
 * Code-behind for a XAML-defined Xamarin.Forms ContentView whose markup is compiled at build time;
 * the constructor only builds the view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using JALBERIO.Products.Mobile.Navigator.Business.Core;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty.WarrantyDisplayTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActiveWarrantyDisplayTemplate : ContentView
    {
        public ActiveWarrantyDisplayTemplate()
        {
            // Elements named in the XAML are null until this call returns.
            InitializeComponent();
        }
    }
}
