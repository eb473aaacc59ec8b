/*
 * Builds a page in code: a heading, a description and an OK button stacked in a scroll view.
 * HeaderText and DescriptionText read and write the two labels directly, so setting them after the
 * page is shown updates it at once.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Home
{
    /// <summary>
    /// Modal page that shows a heading and a description, closed by its button.
    /// </summary>
    public class InfoPage : ContentPage
    {
        private readonly Label header = new Label();
        private readonly Label description = new Label();

        public InfoPage()
        {
            header.SetDynamicResource(VisualElement.StyleProperty, "Heading2Style");
            description.SetDynamicResource(VisualElement.StyleProperty, "BodyTextHigh1Style");
            var close = new Button { Text = "OK" };
            close.SetDynamicResource(VisualElement.StyleProperty, "AppButtonStyle");
            // PopModalAsync removes the top page of the modal stack, so the button closes this
            // page only when it was shown with PushModalAsync.
            close.Clicked += async (sender, e) => await Navigation.PopModalAsync();
            SetDynamicResource(BackgroundColorProperty, "Primary");
            Content = new ScrollView
            {
                Content = new StackLayout { Padding = new Thickness(20), Spacing = 15, Children = { header, description, close } }
            };
        }

        public string HeaderText
        {
            get => header.Text;
            set => header.Text = value;
        }

        public string DescriptionText
        {
            get => description.Text;
            set => description.Text = value;
        }
    }
}
