/*
 * Supplies a static Init hook and an IDependencyRegistrar implementation; both bodies are empty,
 * so calling either changes no state.
 */
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.Storage
{
    public static class Config
    {
        public static void Init()
        {
        }
    }

    public class DependencyRegistrar : IDependencyRegistrar
    {
        public DependencyRegistrar()
        {
        }
    }
}
