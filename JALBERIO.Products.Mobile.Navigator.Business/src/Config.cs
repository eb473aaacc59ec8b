/*
 * Exposes a static Init method whose body does nothing when called.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business
{
    public static class Config
    {
        public static void Init()
        {
        }
    }
}
