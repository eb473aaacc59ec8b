/*
 * A WebView with an extra bindable string property, Uri, that XAML or code can set or bind.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    /// <summary>
    /// Class  <see cref="CustomWebKit"/>
    /// </summary>
    public class CustomWebKit : WebView
    {
        /// <summary>
        /// Registered under the name "Uri", default null.
        /// </summary>
        public static readonly BindableProperty UriProperty = BindableProperty.Create("Uri", typeof(string), typeof(CustomWebKit), default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }
    }
}
