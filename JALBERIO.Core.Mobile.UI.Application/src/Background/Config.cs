/*
 * Provides a static Init with an empty body; calling it has no effect.
 */
namespace JALBERIO.Core.Mobile.UI.Background.Droid
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
