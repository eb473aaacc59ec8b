/*
 * Defines an attached HasBorder flag, defaulting to true, that XAML can set on any BindableObject
 * through the static Get and Set pair.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    public static class EntryExtensions
    {
        public static bool GetHasBorder(BindableObject view)
        {
            return (bool)view.GetValue(HasBorderProperty);
        }

        public static void SetHasBorder(BindableObject view, bool value)
        {
            view.SetValue(HasBorderProperty, value);
        }
        /// <summary>
        /// Registered with Entry as owner type; the true default keeps borders on unless explicitly
        /// set to false.
        /// </summary>
        public static BindableProperty HasBorderProperty =
            BindableProperty.CreateAttached("HasBorder", typeof(bool), typeof(Entry), true);
    }
}
