/*
 * Offers a static Init whose body is empty, so calling it does nothing.
 */
namespace JALBERIO.Core.Mobile.Framework.Navigator
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
