using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.Framework.Navigator;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.Application
{
    /// <summary>
    /// Base content page: MainContent under a loading overlay bound to the view model's IsBusy and
    /// messages. Content is an AbsoluteLayout of [main content, shade, StackLayout of Label,
    /// ActivityIndicator, Label].
    /// </summary>
    [ContentProperty(nameof(MainContent))]
    public class MasterContentPage : ContentPage
    {
        public static readonly BindableProperty MainContentProperty = BindableProperty.Create(nameof(MainContent), typeof(View), typeof(MasterContentPage), null,
            propertyChanged: (bindable, oldValue, newValue) => ((MasterContentPage)bindable)._host.Content = (View)newValue);

        private readonly ContentView _host = new ContentView();

        public MasterContentPage()
        {
            var shade = new BoxView { Color = Color.Black, Opacity = 0.3, IsVisible = false };
            shade.SetBinding(IsVisibleProperty, new Binding("IsBusy") { FallbackValue = false });

            var message = new Label { HorizontalTextAlignment = TextAlignment.Center };
            message.SetBinding(Label.TextProperty, "LoadingMessage");
            var indicator = new ActivityIndicator();
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            var subMessage = new Label { HorizontalTextAlignment = TextAlignment.Center };
            subMessage.SetBinding(Label.TextProperty, "LoadingSubMessage1");
            var overlay = new StackLayout { IsVisible = false, Children = { message, indicator, subMessage } };
            overlay.SetBinding(IsVisibleProperty, new Binding("IsBusy") { FallbackValue = false });

            var layout = new AbsoluteLayout();
            foreach (var view in new View[] { _host, shade })
            {
                AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
                layout.Children.Add(view);
            }

            AbsoluteLayout.SetLayoutBounds(overlay, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.PositionProportional);
            layout.Children.Add(overlay);
            Content = layout;
        }

        public MasterContentPage(IMasterContentPageArgs args) : this()
        {
        }

        public View MainContent
        {
            get { return (View)GetValue(MainContentProperty); }
            set { SetValue(MainContentProperty, value); }
        }

        /// <summary>
        /// A page that becomes the visible one without the navigator (at the start, after a direct
        /// PopAsync or the device back) shows its view model, and the page it covers hides its own.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Navigator.SetShown(this, true);
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            await Navigator.SetShown(this, false);
        }

        /// <summary>
        /// The text of a display id: the application resource of that key when it is a string,
        /// otherwise the id itself.
        /// </summary>
        public string GetDisplayTextById(string id)
        {
            if (id != null && Xamarin.Forms.Application.Current?.Resources != null
                && Xamarin.Forms.Application.Current.Resources.TryGetValue(id, out var value) && value is string text)
            {
                return text;
            }

            return id;
        }
    }
}
