using JALBERIO.Core.Mobile.Framework.Contracts;
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.UI
{
    public class ThemeProxyService : IThemeService
    {
        /// <summary>
        /// Returns null, not an empty sequence, so callers enumerating Themes must check for null
        /// first.
        /// </summary>
        public IEnumerable<IThemeDefinition> Themes => null;

        /// <summary>
        /// The theme in force: dark when the app's theme, or the system theme it follows, is dark.
        /// </summary>
        public IThemeDefinition CurrentTheme =>
            App.AppTheme == Enum.Theme.DarkTheme || (App.AppTheme == Enum.Theme.Default && Services.ThemeService.GetCurrentTheme() == Xamarin.Forms.OSAppTheme.Dark)
                ? (IThemeDefinition)new Themes.DarkTheme()
                : new Themes.LightBlueTheme();

        public int GetFontOffset()
        {
            return 0;
        }

        public void Initialize(IApplication application)
        {
        }

        public void SetCurrentTheme(IThemeDefinition theme)
        {
        }

        /// <summary>
        /// Ignores the value; GetFontOffset always returns 0 regardless.
        /// </summary>
        public void SetFontOffset(int offSet)
        {
        }
    }
}
