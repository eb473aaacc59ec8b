/*
 * Declares the page marked as the view for VirtualModelViewModel, with its XAML compiled at build
 * time; the constructor passes its arguments to the NavMasterContentPage base, then builds the
 * XAML layout.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.VirtualModel
{
    [ViewForAttribute(typeof(VirtualModelViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualModelPage : NavMasterContentPage, ISelfRegistration
    {
        public VirtualModelPage(IMasterContentPageArgs args) : base(args)
        {
            // Builds the controls declared in the page's XAML; until this runs, none of those
            // controls exist.
            InitializeComponent();
        }
    }
}
