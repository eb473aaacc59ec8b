/*
 * Implements IDependencyRegistrar with an empty parameterless constructor and no other members.
 */
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.UI
{
    public class DependencyRegistrar : IDependencyRegistrar
    {
        public DependencyRegistrar()
        {

        }
    }
}
