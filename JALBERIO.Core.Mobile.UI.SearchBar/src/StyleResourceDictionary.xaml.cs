/*
 * Loads its XAML resources when constructed; the static Instance is one shared copy for adding to
 * application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Core.Mobile.UI.SearchBar
{
    public partial class StyleResourceDictionary : ResourceDictionary
    {
        public static StyleResourceDictionary Instance = new StyleResourceDictionary();

        public StyleResourceDictionary() => InitializeComponent();
    }
}
