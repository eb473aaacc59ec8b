using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    /// <summary>
    /// Defines the <see cref="CustomVisual" />
    /// </summary>
    public class CustomVisual : IVisual
    {
    }
}
