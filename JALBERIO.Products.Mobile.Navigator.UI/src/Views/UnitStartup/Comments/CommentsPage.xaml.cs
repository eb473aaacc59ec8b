/*
 * Code-behind for a XAML page marked as the view for StartupCommentsViewModel; its constructor
 * passes the page arguments to the NavMasterContentPage base and then loads the layout declared in
 * XAML.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.Themes.Models;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Comments
{
    [ViewFor(typeof(StartupCommentsViewModel))]
    public partial class CommentsPage : NavMasterContentPage, ISelfRegistration
    {
        public CommentsPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }
    }
}
