using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\CategoryDocumentList\\CategoryDocumentListPage.xaml")]
    [global::JALBERIO.Core.Mobile.UI.Application.ViewForAttribute(typeof(global::JALBERIO.Products.Mobile.Navigator.Business.ViewModels.CategoryDocumentListViewModel))]
    public partial class CategoryDocumentListPage : global::JALBERIO.Products.Mobile.Navigator.UI.Views.UI.Themed.NavMasterContentPage, global::JALBERIO.Framework.Core.Contracts.Meta.ISelfRegistration
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList.CategoryDocumentListPage));
            DocumentList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::JALBERIO.Products.Mobile.Navigator.UI.Views.UI.Themed.NavMasterContentPage>(this, "DocumentList");
            stkControls = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "stkControls");
        }
    }
}
