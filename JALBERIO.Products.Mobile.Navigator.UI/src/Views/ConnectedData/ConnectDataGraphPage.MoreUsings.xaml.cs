using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.CustomControls;
using JALBERIO.Core.Mobile.UI.Themes.StyleResource;
using JALBERIO.Core.Mobile.UI.TintedImage;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Base;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Sharpnado.MaterialFrame;
using Syncfusion.SfChart.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static JALBERIO.Products.Mobile.Navigator.Business.Enums.ConnectedDataEnums;
using static JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData.ConnectedDataPage;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    [ViewFor(typeof(ConnectedDataGraphViewModel))]
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {
    }
}
