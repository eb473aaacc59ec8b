/*
 * Defines a Xamarin.Forms ViewCell whose whole layout comes from its paired XAML markup.
 */
using JALBERIO.Core.Mobile.UI.Themes;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Core.Mobile.UI.Communication;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    public partial class ContactNumberSearchTwoNumbersViewCell : ViewCell
    {
        public ContactNumberSearchTwoNumbersViewCell()
        {
            // Builds the cell's views from the XAML; without this call the cell stays empty.
            InitializeComponent();
        }
    }
}
