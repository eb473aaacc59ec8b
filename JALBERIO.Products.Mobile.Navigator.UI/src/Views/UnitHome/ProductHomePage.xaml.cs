/*
 * Code-behind for the page linked to ProductHomeViewModel. It loads its compiled XAML when it is
 * built and tells unitHomeControl that the screen is hidden each time the page disappears.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome
{
  [ViewFor(typeof(ProductHomeViewModel))]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ProductHomePage : NavMasterContentPage, ISelfRegistration
  {
    public ProductHomePage(IMasterContentPageArgs args) : base(args)
    {
      InitializeComponent();
    }

    protected override void OnDisappearing()
    {
      base.OnDisappearing();

      // This runs after base.OnDisappearing, so the base page handles the event before the control
      // is told.
      unitHomeControl.OnHideScreen();
    }
  }
}
