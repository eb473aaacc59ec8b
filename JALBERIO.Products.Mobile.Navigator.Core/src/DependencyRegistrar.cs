/*
 * Implements the framework's dependency registrar contract with only an empty constructor.
 */
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.Core
{
    public class DependencyRegistrar : IDependencyRegistrar
    {
        public DependencyRegistrar()
        {
        }
    }
}
