/*
 * Exposes an Init method whose body is empty, so calling it does nothing.
 */
namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public static class Config
    {
        public static void Init()
        {
            
        }
    }
}
