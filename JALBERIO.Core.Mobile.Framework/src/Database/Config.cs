/*
 * Exposes a static Init whose body is empty, so calling it does nothing.
 */
namespace JALBERIO.Core.Mobile.Framework.Database
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
