/*
 * Exposes a static Init whose body is empty, so calling it has no effect.
 */
namespace JALBERIO.Core.Mobile.UI.Business
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
