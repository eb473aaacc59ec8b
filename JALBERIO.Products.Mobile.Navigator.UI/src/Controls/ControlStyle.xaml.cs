/*
 * A resource dictionary whose entries come from its paired XAML, compiled at build time.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlStyle : global::Xamarin.Forms.ResourceDictionary
    {
        public ControlStyle()
        {
            // Loads the XAML-defined entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
