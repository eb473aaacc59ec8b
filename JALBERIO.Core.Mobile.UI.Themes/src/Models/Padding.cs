/*
 * Two fixed cell paddings, each 15 on the left and right, with 10 or 5 on the top and bottom.
 */
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.Themes.Models
{
    /// <summary>
    /// Paddings of list cells.
    /// </summary>
    public static class Padding
    {
        public static readonly Thickness ViewCellPadding = new Thickness(15, 10);

        public static readonly Thickness SingleVerticalItemViewCellPadding = new Thickness(15, 5);
    }
}
