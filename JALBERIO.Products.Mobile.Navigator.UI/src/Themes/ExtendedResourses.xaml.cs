/*
 * Declares a resource dictionary whose XAML is compiled at build time and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendedResourses : ResourceDictionary
    {
        public ExtendedResourses()
        {
            // Fills this dictionary from its paired XAML; the constructor adds nothing else.
            InitializeComponent();
        }
    }
}
