/*
 * Exposes a static Init whose body is empty, so calling it does nothing.
 */
namespace JALBERIO.Core.Mobile.UI.Application
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
