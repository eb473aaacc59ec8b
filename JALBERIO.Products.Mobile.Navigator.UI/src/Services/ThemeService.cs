/*
 * Switches the app between light and dark resource dictionaries, either from a chosen mode
 * (SetTheme) or as a toggle (SwitchTheme). Both go through Apply, which installs the new theme as
 * Application.Current.Resources with the first-captured app resources merged beneath it. SetTheme
 * also stores the mode on physical devices, colors the status bar and records the mode in
 * App.AppTheme. SwitchTheme instead flips UserAppTheme and recolors the navigation bar of the main
 * MasterDetailPage's detail page.
 */
using System;
using JALBERIO.Products.Mobile.Navigator.UI.Constants;
using JALBERIO.Products.Mobile.Navigator.UI.Themes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
    public static class ThemeService
    {
        /// <summary>
        /// Captured on the first Apply only. After that, Application.Current.Resources holds a
        /// theme, so reusing this copy keeps earlier themes from nesting inside the new one.
        /// </summary>
        private static ResourceDictionary appResources;

        /// <summary>
        /// Puts the theme in force while keeping the resources App.xaml declares (the shared
        /// converters), which would otherwise be lost with the replaced dictionary.
        /// </summary>
        private static void Apply(ResourceDictionary theme)
        {
            appResources = appResources ?? Application.Current.Resources;
            theme.MergedDictionaries.Add(appResources);
            Application.Current.Resources = theme;
        }

        public static OSAppTheme GetCurrentTheme()
        {
            return Application.Current.RequestedTheme;
        }

        public static async void SetTheme(JALBERIO.Products.Mobile.Navigator.UI.Enum.Theme mode)
        {
            if (mode.Equals(JALBERIO.Products.Mobile.Navigator.UI.Enum.Theme.Default))
            {
                // Default follows the OS theme, and an Unspecified OS theme is treated as light.
                var theme = GetCurrentTheme();
                if (theme.Equals(OSAppTheme.Dark))
                {
                    Apply(new DarkModeTheme());
                }
                else if (theme.Equals(OSAppTheme.Light)||theme.Equals(OSAppTheme.Unspecified))
                {
                    Apply(new LightModeTheme());
                }
            }
            else if (mode.Equals(JALBERIO.Products.Mobile.Navigator.UI.Enum.Theme.LightTheme))
            {
                Apply(new LightModeTheme());
            }
            else
            {
                Apply(new DarkModeTheme());
            }

            // Emulators and simulators never store the mode.
            if (DeviceInfo.DeviceType != DeviceType.Virtual)
            {
                // Stored as the enum's integer value in text, so a mode with value 2 is saved as
                // "2".
                Preferences.Set(AppConstant.ThemeKey, ((int)mode).ToString());
            }

            // Primary is read from the dictionary Apply just installed, so the status bar gets the
            // new theme's color. If no status bar service is registered, the call is skipped.
            Application.Current.Resources.TryGetValue("Primary", out var primaryColor);
            DependencyService.Get<IStatusBarColorService>()?.SetStatusBarColor((Color)primaryColor,mode);
            App.AppTheme = mode;
        }

        public static void SwitchTheme()
        {
            // Anything other than Dark, including Unspecified, switches to dark.
            if (!(Application.Current.UserAppTheme.Equals(OSAppTheme.Dark)))
            {
                Apply(new DarkModeTheme());
                Application.Current.UserAppTheme = OSAppTheme.Dark;
            }
            else
            {
                Apply(new LightModeTheme());
                Application.Current.UserAppTheme = OSAppTheme.Light;
            }
            // The casts require MainPage to be a MasterDetailPage whose Detail is a
            // NavigationPage.
            if (Application.Current.Resources.TryGetValue("Primary", out var primaryColor))
            {
                (((App.Instance as App).MainPage as MasterDetailPage)
                    .Detail as NavigationPage)
                    .BarBackgroundColor = (Color)primaryColor;
                // The status bar is always given the Default mode here, whichever theme was
                // applied.
                DependencyService.Get<IStatusBarColorService>()?.SetStatusBarColor((Color)primaryColor, JALBERIO.Products.Mobile.Navigator.UI.Enum.Theme.Default);
            }

            if (Application.Current.Resources.TryGetValue("PrimaryTextColor", out var primaryTextColor))
            {
                (((App.Instance as App).MainPage as MasterDetailPage)
                    .Detail as NavigationPage)
                    .BarTextColor = (Color)primaryTextColor;
            }
        }

    }
}
