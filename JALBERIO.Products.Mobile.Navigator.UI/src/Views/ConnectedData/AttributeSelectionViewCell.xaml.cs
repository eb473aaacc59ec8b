/*
 * This is the cell type the template selector returns for every list item. Its constructor loads
 * the layout from the paired, precompiled XAML.
 */
using JALBERIO.Core.Mobile.UI.Themes.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttributeSelectionViewCell : ViewCell
    {
        public AttributeSelectionViewCell()
        {
            InitializeComponent();
        }
    }
}
