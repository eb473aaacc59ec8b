/*
 * Code-behind for a list cell whose layout comes from compiled XAML; it adds no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageAttachmentViewCell : ViewCell
    {
        public ImageAttachmentViewCell()
        {
            // Builds the controls declared in the paired XAML; without this call the cell has no
            // content.
            InitializeComponent();
        }
    }
}
