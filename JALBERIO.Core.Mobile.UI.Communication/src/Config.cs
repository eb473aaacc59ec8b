/*
 * Provides a static Init method whose body is empty, so calling it does nothing.
 */
namespace JALBERIO.Core.Mobile.UI.Communication
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
