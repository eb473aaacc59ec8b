/*
 * Implements IDependencyRegistrar with only an empty constructor, so creating this registrar
 * registers nothing. The imported service and diagnostics namespaces are not used by any code in
 * the class body.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.Business
{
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
