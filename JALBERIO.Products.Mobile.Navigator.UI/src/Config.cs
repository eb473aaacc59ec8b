/*
 * Provides a static Init whose body is empty, so calling it changes nothing.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
