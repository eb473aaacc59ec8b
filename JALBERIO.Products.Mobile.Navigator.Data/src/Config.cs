/*
 * Provides an empty static Init hook and a DependencyRegistrar for IDependencyRegistrar; both
 * bodies are empty.
 */
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Products.Mobile.Navigator.Data
{
    public static class Config
    {
        public static void Init ()
        {
        }
    }

    public class DependencyRegistrar : IDependencyRegistrar
    {
        public DependencyRegistrar ()
        {
        }
    }
}
