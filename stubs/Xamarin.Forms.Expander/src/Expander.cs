// Stands in for Xamarin.Forms 4's Expander (removed from Xamarin.Forms 5): a header that shows or hides its content when tapped.
using System;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2014/forms", "Xamarin.Forms")]

namespace Xamarin.Forms
{
    /// <summary>
    /// Children[0] is a StackLayout holding the header and, after it, a ContentView with the content,
    /// visible only while <see cref="IsExpanded"/> is true. Tapping the header toggles it and raises <see cref="Tapped"/>.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).SetHeader((View)o));

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).SetContent());

        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).SetContent());

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Expander)b).SetContent());

        private readonly StackLayout expanderLayout;
        private readonly TapGestureRecognizer headerTap;
        private ContentView contentHolder;

        public Expander()
        {
            Spacing = 0;
            expanderLayout = new StackLayout { Spacing = 0 };
            headerTap = new TapGestureRecognizer();
            headerTap.Tapped += (s, e) => OnHeaderTapped();
            Children.Add(expanderLayout);
        }

        public event EventHandler Tapped;

        public View Header
        {
            get { return (View)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public View Content
        {
            get { return (View)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        private void OnHeaderTapped()
        {
            if (!IsEnabled)
            {
                return;
            }

            // The content shows or hides at once, unlike the Xamarin.Forms 4 Expander, which
            // animates it (ExpandAnimationLength, ExpandAnimationEasing).
            IsExpanded = !IsExpanded;
            // Only Tapped is raised; the Xamarin.Forms 4 Expander also runs its Command with
            // CommandParameter.
            Tapped?.Invoke(this, EventArgs.Empty);
        }

        private void SetHeader(View oldHeader)
        {
            if (oldHeader != null)
            {
                oldHeader.GestureRecognizers.Remove(headerTap);
                expanderLayout.Children.Remove(oldHeader);
            }

            if (Header != null)
            {
                expanderLayout.Children.Insert(0, Header);
                Header.GestureRecognizers.Add(headerTap);
            }
        }

        private void SetContent()
        {
            // A template makes the content the first time the expander opens.
            if (Content == null && ContentTemplate != null && IsExpanded)
            {
                DataTemplate template = ContentTemplate is DataTemplateSelector selector ? selector.SelectTemplate(BindingContext, this) : ContentTemplate;
                Content = (View)template.CreateContent();
                return;
            }

            if (contentHolder == null && Content != null)
            {
                contentHolder = new ContentView { IsClippedToBounds = true };
                expanderLayout.Children.Add(contentHolder);
            }

            if (contentHolder != null)
            {
                contentHolder.Content = Content;
                contentHolder.IsVisible = IsExpanded;
            }
        }
    }
}
