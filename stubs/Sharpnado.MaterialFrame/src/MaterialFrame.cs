// Stands in for Sharpnado.MaterialFrame: a Frame carrying the material theme, light-theme colour and elevation (no blur or shadow drawn here).
using Xamarin.Forms;

namespace Sharpnado.MaterialFrame
{
    public class MaterialFrame : Frame
    {
        public static readonly BindableProperty MaterialThemeProperty =
            BindableProperty.Create(nameof(MaterialTheme), typeof(Theme), typeof(MaterialFrame), Theme.Light);

        public static readonly BindableProperty LightThemeBackgroundColorProperty =
            BindableProperty.Create(nameof(LightThemeBackgroundColor), typeof(Color), typeof(MaterialFrame), Color.White);

        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(nameof(Elevation), typeof(int), typeof(MaterialFrame), 2);

        public enum Theme
        {
            Light,
            Dark,
            Acrylic,
            AcrylicBlur
        }

        public Theme MaterialTheme
        {
            get { return (Theme)GetValue(MaterialThemeProperty); }
            set { SetValue(MaterialThemeProperty, value); }
        }

        /// <summary>
        /// Only stored: the Frame's BackgroundColor does not follow it, whereas
        /// Sharpnado.MaterialFrame paints the light theme with this colour.
        /// </summary>
        public Color LightThemeBackgroundColor
        {
            get { return (Color)GetValue(LightThemeBackgroundColorProperty); }
            set { SetValue(LightThemeBackgroundColorProperty, value); }
        }

        public int Elevation
        {
            get { return (int)GetValue(ElevationProperty); }
            set { SetValue(ElevationProperty, value); }
        }
    }
}
