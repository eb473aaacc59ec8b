// Stands in for the resource ids that aapt generates for the Android head (Resource.designer.cs);
// compiled into 008 by its project file.
namespace JALBERIO.Products.Mobile.Navigator.Droid
{
    public partial class Resource
    {
        public static class Layout
        {
            public const int CustomTabLayout = 0x7f0b0001;

            public const int CustomToolbar = 0x7f0b0002;
        }
    }
}
