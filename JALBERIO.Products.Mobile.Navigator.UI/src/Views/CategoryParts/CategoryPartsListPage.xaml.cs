/*
 * Code-behind for the page tied to CategoryPartsListViewModel through the ViewFor attribute;
 * ISelfRegistration marks it for registration, and the base page takes the supplied arguments.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.Communication;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryParts
{
     [XamlCompilation(XamlCompilationOptions.Compile)]
    [ViewFor(typeof(CategoryPartsListViewModel))]
    public partial class CategoryPartsListPage : NavMasterContentPage, ISelfRegistration
    {
        public CategoryPartsListPage(IMasterContentPageArgs args) : base(args)
        {
            // Builds the controls declared in the XAML and must run before any named element is
            // used.
            InitializeComponent();

        }
    }
}
