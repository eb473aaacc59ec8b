using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Controls;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Factories;
using JALBERIO.Products.Mobile.Navigator.Business.Helpers;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Messaging;
using JALBERIO.Products.Mobile.Navigator.Business.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Services.Base;
using JALBERIO.Products.Mobile.Navigator.Business.Services.Helpers;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts.Services;
using JALBERIO.Products.Mobile.Navigator.DAL.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Behaviors;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using JALBERIO.Products.Mobile.Navigator.UI.Controls.Flyout.Content;
using JALBERIO.Products.Mobile.Navigator.UI.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    [ViewForAttribute(typeof(CategoryDocumentListViewModel))]
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
	}
}
