/*
 * Builds the Xamarin.Forms item template for the connected-data graph page. Each item shows its
 * bound Attribute as a centered bold heading, then a thin white divider, then a row with
 * DateCollected on the left and Value in Fahrenheit on the right. LoadDataTemplate wraps the view
 * construction in a factory so each item gets its own views. The OnWpf helper makes the label and
 * divider margins apply only on WPF.
 */
using System;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    public partial class ConnectDataGraphPage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Returns the given thickness only when running on WPF, and zero on every other platform.
        /// For example, OnWpf(new Thickness(0, 4, 0, 0)) gives a 4-unit top gap on WPF and none
        /// elsewhere.
        /// </summary>
        private static Thickness OnWpf (Thickness wpf)
        {
            return Device.RuntimePlatform == Device.WPF ? wpf : new Thickness (0);
        }

        private DataTemplate LoadDataTemplate ()
        {
            // The factory runs once for each item the template is applied to, so no views are
            // shared between items. Every binding below resolves against that item's
            // BindingContext.
            return new DataTemplate (() => {
                // The outer vertical stack orders its children by insertion: heading, divider,
                // then the date/value row. Padding is set only for WinPhone through OnPlatform, so
                // other platforms get a zero thickness.
                var grid = new StackLayout {
                    BackgroundColor = Color.FromHex ("#404041"),
                    Padding = new OnPlatform<Thickness> { WinPhone = new Thickness (3, 3, 3, 3) },
                };

                var Name = new Label {
                    Margin = OnWpf (new Thickness (0, 4, 0, 0)),
                    FontSize = 12,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                };
                Name.SetBinding (Label.TextProperty, "Attribute");
                Grid.SetRow (Name, 0);
                grid.Children.Add (Name);

                // A HeightRequest of 0.75 keeps this BoxView a hairline rule between the heading
                // and the row below.
                var HorizontalLine = new BoxView {
                    Margin = OnWpf (new Thickness (4, 0, 4, 0)),
                    Color = Color.White,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.75
                };
                Grid.SetRow (HorizontalLine, 1);
                grid.Children.Add (HorizontalLine);
                
                // With Spacing 0, the two labels' StartAndExpand and EndAndExpand options split
                // the free width between them. This pins the date to the left edge and the value
                // to the right.
                var hStackLayout = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex ("#404041"),
                    Spacing = 0,
                    Padding = new Thickness (3),
                    Margin = new Thickness (0, 0, 0, 0),
                };

                var DateCollected = new Label { 
                    Margin = OnWpf (new Thickness (3, 0, 0, 0)),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.FromHex ("#CCCCCC"),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                };
                DateCollected.SetBinding (Label.TextProperty, "DateCollected");
                hStackLayout.Children.Add (DateCollected);

                var DataCollected = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = OnWpf (new Thickness (0, 0, 3, 0)),
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The format string wraps the bound Value, so a Value of 72 shows as " :  72°F".
                // The unit is fixed in the format and is not taken from the data.
                DataCollected.SetBinding (Label.TextProperty, new Binding ("Value", stringFormat: " :  {0}°F"));
                hStackLayout.Children.Add (DataCollected);

                grid.Children.Add (hStackLayout);

                // The outer stack becomes the root view of each created item.
                return grid;
            });
        }
    }
}
