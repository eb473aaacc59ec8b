/*
 * Code-behind for a Xamarin.Forms list cell whose layout lives in its paired XAML; it adds no
 * logic.
 */
using JALBERIO.Core.Mobile.UI.Themes.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public partial class ContactNumberSearchFiveNumbersViewCell : ViewCell
    {
        public ContactNumberSearchFiveNumbersViewCell()
        {
            // Builds the controls declared in XAML; without this call the cell shows no content.
            InitializeComponent();
        }
    }
}
