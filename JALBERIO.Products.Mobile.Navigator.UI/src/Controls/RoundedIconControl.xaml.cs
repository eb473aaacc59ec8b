/*
 * A Grid whose content comes from its compiled XAML, which InitializeComponent loads when the
 * control is constructed.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RoundedIconControl : Grid
    {
        public RoundedIconControl()
        {
            InitializeComponent();
        }
    }
}
