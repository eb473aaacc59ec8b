/*
 * Provides a static Init hook whose body does no work.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
