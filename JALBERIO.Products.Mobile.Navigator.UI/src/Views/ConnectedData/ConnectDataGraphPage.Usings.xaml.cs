#region Usings

using JALBERIO.CoE.Mobile.Xamarin.Framework.Services.Contracts.Communication;

using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.Application.Controls;

using JALBERIO.Core.Mobile.Framework.Diagnostics;
using JALBERIO.Core.Mobile.Framework.Contracts.Diagnostics;
using JALBERIO.Core.Mobile.Framework.Contracts.Configuration;
using JALBERIO.Core.Mobile.Framework.Contracts.ExceptionHandling;

using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Framework.Core.Contracts.Localization;

using JALBERIO.Products.Mobile.Navigator.Core.Controls;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData;
using JALBERIO.Products.Mobile.Navigator.Core.UIs._Base.Views.Pages;
using JALBERIO.Products.Mobile.Navigator.Business.Models.ConnectedData;
using JALBERIO.Products.Mobile.Navigator.Business.Services.ConnectedData;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;


using JALBERIO.Core.Mobile.Framework.Contracts.Models.ConnectedData;

using Syncfusion.SfChart.XForms;
using JALBERIO.Core.Mobile.Framework.Contracts.Notifications;

using JALBERIO.Core.Mobile.UI.Application.Resources.StyleDictionaries;
#endregion


namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    [ViewFor(typeof(ConnectedDataGraphViewModel))]
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {       
    }
}
