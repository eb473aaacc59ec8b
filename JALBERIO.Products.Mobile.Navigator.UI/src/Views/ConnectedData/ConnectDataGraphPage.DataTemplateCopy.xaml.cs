/*
 * Builds the item template for the connected-data graph page. Each item is drawn as a dark
 * vertical panel holding a centred white heading bound to Attribute, a thin white divider, and a
 * horizontal row that pairs DateCollected on the left with Value on the right as a Fahrenheit
 * reading. Bindings resolve against each item's binding context. WPF gets small extra margins, and
 * WinPhone gets outer padding.
 */
using JALBERIO.Core.Mobile.UI.Application;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
    using Xamarin.Forms;

    [ViewFor(typeof(ConnectedDataGraphViewModel))]
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// The factory passed to DataTemplate runs once per rendered item, so each item gets its
        /// own new set of controls.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {

            DataTemplate dataTemplate = new DataTemplate(() =>
            {
                // Padding is set only for WinPhone through OnPlatform, and other platforms get a
                // zero thickness.
                StackLayout frame = new StackLayout
                {
                    BackgroundColor = Color.FromHex("404041"),
                    Padding = new OnPlatform<Thickness> { WinPhone = new Thickness(3, 3, 3, 3) }
                };

                Label label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = Device.RuntimePlatform == Device.WPF ? new Thickness(0, 4, 0, 0) : new Thickness(0),
                    FontSize = 12
                };
                label.SetBinding(Label.TextProperty, "Attribute");
                label.SetValue(Grid.RowProperty, 0);

                // A HeightRequest of 0.75 with fill options draws a hairline rule across the
                // panel's width between the heading and the row.
                BoxView boxView = new BoxView
                {
                    Color = Color.White,
                    HeightRequest = 0.75,
                    Margin = Device.RuntimePlatform == Device.WPF ? new Thickness(4, 0, 4, 0) : new Thickness(0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                StackLayout stackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex("404041"),
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0)
                };

                // StartAndExpand here and EndAndExpand on the next label push the two texts to
                // opposite ends of the row, while Spacing 0 keeps them from adding a gap of their
                // own.
                Label lblValue = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.FromHex("CCCCCC"),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = Device.RuntimePlatform == Device.WPF ? new Thickness(3, 0, 0, 0) : new Thickness(0)
                };
                lblValue.SetBinding(Label.TextProperty, "DateCollected");

                Label lblDate = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = Device.RuntimePlatform == Device.WPF ? new Thickness(0, 0, 3, 0) : new Thickness(0),
                    FontSize = 12
                };
                // The format appends a separator and unit, so a Value of 72 displays as " :
                // 72°F".
                lblDate.SetBinding(Label.TextProperty, new Binding("Value", stringFormat: " :  {0}°F"));

                stackLayout.Children.Add(lblValue);
                stackLayout.Children.Add(lblDate);

                // The order of these Add calls sets the vertical order: heading, then divider,
                // then the value row.
                frame.Children.Add(label);
                frame.Children.Add(boxView);
                frame.Children.Add(stackLayout);

                return frame;
            });
            return dataTemplate;
        }
    }
}
