/*
 * Code-behind for a Xamarin.Forms page tagged with ViewFor(AboutViewModel), whose XAML is compiled
 * at build time.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Core.Mobile.UI.Application;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI
{
    [ViewFor(typeof(AboutViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : NavMasterContentPage, ISelfRegistration
    {
        public AboutPage(IMasterContentPageArgs args) : base(args)
        {
            // Builds the controls declared in the XAML; named elements from the markup stay
            // unassigned until this runs.
            InitializeComponent();
        }
    }
}
