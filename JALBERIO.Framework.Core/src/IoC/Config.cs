/*
 * Holds an Init method whose body is empty, so calling it has no effect.
 */
namespace JALBERIO.Framework.Core.IoC
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
