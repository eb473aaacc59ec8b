/*
 * Xamarin.Forms page, marked as the view for ProductDetailViewModel, that builds its compiled XAML
 * layout and clears the tile list's selection after each change.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Products;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Product
{
    [ViewFor(typeof(ProductDetailViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Hands the page arguments to the base page before the XAML controls are built.
        /// </summary>
        public ProductDetailPage(IMasterContentPageArgs args)
            : base(args)
            => InitializeComponent();

        /// <summary>
        /// Sets the tile list's selected item back to null each time the selection changes.
        /// </summary>
        private void list_TileSelectionChanged(object sender, EventArgs e) => list.TilesSelectedItem = null;
    }
}
