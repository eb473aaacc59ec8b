/*
 * Builds the light theme's resource dictionary: the constructor first registers icon entries in
 * code, then loads the XAML-defined resources. Each icon entry stores a light-mode variant under a
 * shared icon key, so anything that looks up that key gets the light icon while this dictionary is
 * in use.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using JALBERIO.Products.Mobile.Navigator.UI.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightModeTheme : ResourceDictionary
    {
        public LightModeTheme()
        {
            // The icon entries are added before the XAML resources load, so a XAML entry with one
            // of these keys would clash with an existing key.
            SetAppIcons();
            InitializeComponent();
        }
        /// <summary>
        /// Adding a key that is already present throws, so each icon key may appear only once here.
        /// </summary>
        private void SetAppIcons()
        {
            this.Add(AppIconResources.SVGResources.HomeIcon, AppIconResources.SVGResources.LightHomeIcon);
            this.Add(AppIconResources.SVGResources.UnitInfoIcon, AppIconResources.SVGResources.LightUnitInformationIcon);
            this.Add(AppIconResources.SVGResources.ContactIcon, AppIconResources.SVGResources.LightContactIcon);
            this.Add(AppIconResources.SVGResources.CompanyLinkIcon, AppIconResources.SVGResources.LightCompanyLinksIcon);
            this.Add(AppIconResources.SVGResources.FAQIcon, AppIconResources.SVGResources.LightFAQIcon);
            this.Add(AppIconResources.SVGResources.AboutIcon, AppIconResources.SVGResources.LightAboutIcon);
            this.Add(AppIconResources.SVGResources.SettingIcon, AppIconResources.SVGResources.LightSettingIcon);
            this.Add(AppIconResources.SVGResources.JALBERIOIcon, AppIconResources.SVGResources.LightJALBERIOIcon);
            // The splash key takes the full black icon rather than a light-prefixed variant.
            this.Add(AppIconResources.SVGResources.JALBERIOSplashIcon, AppIconResources.SVGResources.JALBERIOFullBlackIcon);
            this.Add(AppIconResources.SVGResources.LogoutIcon, AppIconResources.SVGResources.LightLogoutIcon);
            this.Add(AppIconResources.SVGResources.SignInIcon, AppIconResources.SVGResources.LightSigninIcon);
            this.Add(AppIconResources.SVGResources.NavSignInIcon, AppIconResources.SVGResources.LightNavSignInIcon);
            this.Add(AppIconResources.SVGResources.SearchIcon, AppIconResources.SVGResources.LightSearchIcon);
        }
    }
}
