using System.Collections.Generic;
using System.Linq;
using JALBERIO.Core.Mobile.Framework.Contracts;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.Themes.Service
{
    /// <summary>
    /// Keeps the theme in force and publishes each of its properties, and its app-specific
    /// resources, into the application's resources under the property's name.
    /// </summary>
    public class ThemeService : IThemeService
    {
        private readonly List<IThemeDefinition> _themes;
        private int _fontOffset;

        public ThemeService(IEnumerable<IThemeDefinition> themes)
        {
            _themes = themes.ToList();
            CurrentTheme = _themes.FirstOrDefault(t => t.IsDefault) ?? _themes.FirstOrDefault();
        }

        public IEnumerable<IThemeDefinition> Themes => _themes;

        public IThemeDefinition CurrentTheme { get; private set; }

        public void Initialize(IApplication application)
        {
            Apply();
        }

        public void SetCurrentTheme(IThemeDefinition theme)
        {
            CurrentTheme = theme;
            Apply();
        }

        public int GetFontOffset()
        {
            return _fontOffset;
        }

        public void SetFontOffset(int offSet)
        {
            _fontOffset = offSet;
            Apply();
        }

        private void Apply()
        {
            var resources = Xamarin.Forms.Application.Current?.Resources;
            if (resources == null || CurrentTheme == null)
            {
                return;
            }

            foreach (var theme in _themes)
            {
                theme.IsActive = theme == CurrentTheme;
            }

            foreach (var property in typeof(IThemeDefinition).GetProperties())
            {
                var value = property.GetValue(CurrentTheme);
                if (value is double size && property.Name.EndsWith("FontSize"))
                {
                    value = size + _fontOffset;
                }

                if (value is Color || value is double)
                {
                    resources[property.Name] = value;
                }
            }

            if (CurrentTheme.AppSpecificThemeProperties != null)
            {
                foreach (var entry in CurrentTheme.AppSpecificThemeProperties)
                {
                    resources[entry.Key] = entry.Value;
                }
            }
        }
    }
}
