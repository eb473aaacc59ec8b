/*
 * Defines a warranty list page whose layout comes from its XAML, compiled at build time, and which
 * is tagged with the WarrantyListViewModel type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty.WarrantyDisplayTemplates;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty
{
    [ViewFor(typeof(WarrantyListViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WarrantyListPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// The arguments go to the NavMasterContentPage constructor, which runs before the XAML is
        /// loaded.
        /// </summary>
        public WarrantyListPage(IMasterContentPageArgs args) : base(args)
        {
            // Builds the controls declared in the XAML; named elements stay null until it runs.
            InitializeComponent();
        }
    }
}
