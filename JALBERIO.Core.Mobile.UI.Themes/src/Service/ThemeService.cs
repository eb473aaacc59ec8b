namespace JALBERIO.Core.Mobile.UI.Themes.Service
{
    /// <summary>
    /// The framework's theme service. The app registers its own ThemeProxyService as IThemeService,
    /// so the start names this type only to find this assembly's [ViewFor] pages.
    /// </summary>
    public class ThemeService
    {
    }
}
