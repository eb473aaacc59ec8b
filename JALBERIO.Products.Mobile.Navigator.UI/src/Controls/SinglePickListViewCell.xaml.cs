/*
 * A list view cell whose content comes entirely from its XAML, which is compiled at build time.
 */
using JALBERIO.Core.Mobile.UI.Themes.Models;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SinglePickListViewCell : ViewCell
    {
        public SinglePickListViewCell()
        {
            // Loads the XAML-declared content into this cell, so it must run before that content
            // is used.
            InitializeComponent();
        }
    }
}
