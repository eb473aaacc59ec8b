/*
 * Fills this resource dictionary at runtime by parsing the XAML markup tied to its type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
    public partial class ExtendedResourses : ResourceDictionary
    {
        private void __InitComponentRuntime()
        {
            // The type argument selects which XAML is parsed, and its entries are loaded into this
            // instance.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::JALBERIO.Products.Mobile.Navigator.UI.Themes.ExtendedResourses));
        }
    }
}
