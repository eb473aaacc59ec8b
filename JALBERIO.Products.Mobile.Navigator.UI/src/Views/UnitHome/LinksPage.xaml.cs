/*
 * Code-behind for the page linked to LinksViewModel by the ViewFor attribute. The constructor
 * passes its arguments to the base page and loads the compiled XAML, and the tile handler clears
 * the tile control's selected item after each selection change.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Newtonsoft.Json;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitHome
{
  [ViewFor(typeof(LinksViewModel))]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class LinksPage : NavMasterContentPage, ISelfRegistration
  {
    public LinksPage(IMasterContentPageArgs args) : base(args) {
      InitializeComponent();

    }

    private void TileControl_TileSelectionChanged(object sender, EventArgs e)
    {
      // Clearing the item leaves no tile marked as selected once a pick has been handled.
      TileControl.TilesSelectedItem = null;
    }
  }
}
