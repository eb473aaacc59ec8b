using Octane.Xamarin.Forms.VideoPlayer;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    /// <summary>
    /// The code-behind for the Login page.
    /// </summary>
    [ViewFor(typeof(LoginViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// The XAML bindings reach the view model through this page's BindingContext, and the
        /// password field switches IsPassword from its Icon: EyeSlash shows the text, Eye hides it.
        /// </summary>
        public LoginPage(IMasterContentPageArgs args, ILogger logger)
            : base(args)
        {
            // Initialize the UI controls for the XAML UI
            this.InitializeComponent();
        }


    }
}
