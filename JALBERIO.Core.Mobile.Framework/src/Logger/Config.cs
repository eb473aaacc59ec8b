/*
 * Exposes a static Init with an empty body; calling it has no effect.
 */
namespace JALBERIO.Core.Mobile.Framework.Logger
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
