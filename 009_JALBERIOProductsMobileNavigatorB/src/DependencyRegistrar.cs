using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Views;
using JALBERIO.Products.Mobile.Navigator.Business.Views.DynamicForm;
using JALBERIO.Products.Mobile.Navigator.Business.Views.Filter;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Framework.Core.Contracts.Helper;
using JALBERIO.Products.Mobile.Navigator.Business.Helpers;
using JALBERIO.Products.Mobile.Navigator.Business.Interfaces;
using JALBERIO.Products.Mobile.Navigator.Business.Models.Jsons;
using JALBERIO.Products.Mobile.Navigator.Business.Services.ActionSheetService;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using JALBERIO.Products.Mobile.Navigator.Business.Views.Dashboard;
using JALBERIO.Products.Mobile.Navigator.Business.Wrappers.Service;

namespace JALBERIO.Products.Mobile.Navigator.Business
{
    /// <summary>
    /// Registration entry point for the framework's dependency setup; registers nothing, so every
    /// service this layer needs must be registered elsewhere.
    /// </summary>
    public class DependencyRegistrar : IDependencyRegistrar
    {
        /// <summary>
        /// Initializes a new instance of the DependencyRegistrar.
        /// </summary>
        public DependencyRegistrar()
        {
        }
    }
}
