/*
 * Code-behind for a content view whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonEmptyView : ContentView
    {
        public CommonEmptyView()
        {
            // Loads the XAML-declared children; skipping this leaves the view blank.
            InitializeComponent();
        }
    }
}
