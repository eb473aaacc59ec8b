/*
 * Init has an empty body, so calling it has no effect.
 */
namespace jalberio.core.mobile.ui.diagnostics.droid
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
