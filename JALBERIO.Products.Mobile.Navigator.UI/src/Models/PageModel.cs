/*
 * Menu page entry for binding. Id, Title and MenuItem are plain properties that raise no change
 * notification, while IconSource and LineColor are bindable, so the UI updates when they change.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Models
{
    public class PageModel : BindableObject
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public MenuListItemEnum MenuItem { get; set; }


        public static readonly BindableProperty IconSourceProperty =
           BindableProperty.Create(nameof(IconSource), typeof(string), typeof(PageModel), string.Empty);

        public string IconSource
        {
            get { return (string)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        /// <summary>
        /// Until set, LineColor is transparent and IconSource is an empty string.
        /// </summary>
        public static readonly BindableProperty LineColorProperty =
            BindableProperty.Create(nameof(LineColor), typeof(Color), typeof(PageModel), Color.Transparent);

        public Color LineColor
        {
            get { return (Color)GetValue(LineColorProperty); }
            set { SetValue(LineColorProperty, value); }
        }
    }
}
