using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.Framework.Diagnostics;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Contracts.Services;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    [XamlFilePath("Views\\ConnectedData\\ConnectDataGraphPage.xaml")]
    [ViewFor(typeof(ConnectedDataGraphViewModel))]
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {

    }
}
