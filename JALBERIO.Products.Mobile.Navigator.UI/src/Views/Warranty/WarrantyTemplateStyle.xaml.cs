/*
 * Code-behind for a XAML resource dictionary whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WarrantyTemplateStyle : Xamarin.Forms.ResourceDictionary
    {
        public WarrantyTemplateStyle()
        {
            // Loads the resources declared in the paired XAML into this dictionary.
            InitializeComponent();
        }
    }
}
