/*
 * Offers a static Init with an empty body; calling it does nothing.
 */
namespace JALBERIO.Core.Mobile.UI.DocumentLoader.Droid
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
