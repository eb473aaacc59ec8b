/*
 * Code-behind for a Xamarin.Forms list cell whose layout is declared in XAML and compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericAttachmentViewCell : ViewCell
    {
        public GenericAttachmentViewCell()
        {
            // Loads the XAML-declared content; without this call the cell has no views.
            InitializeComponent();
        }
    }
}
