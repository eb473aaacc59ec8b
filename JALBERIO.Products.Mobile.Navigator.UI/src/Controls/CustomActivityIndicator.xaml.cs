using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    // <summary>
    // This is customized activity indicator control
    // </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomActivityIndicator : ContentView
    {
        //constructor
        public CustomActivityIndicator()
        {
            // The spinner's IsRunning is fixed to true in XAML, so callers show or hide the whole
            // control instead.
            this.InitializeComponent();
        }
    }
}
