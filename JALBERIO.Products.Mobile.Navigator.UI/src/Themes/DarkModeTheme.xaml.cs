/*
 * Builds the dark-mode resource dictionary by mapping each icon key from SVGResources to its dark
 * variant and then loading the XAML-defined resources. The constructor adds the icons before
 * calling InitializeComponent, so the icon entries are already present when the XAML content is
 * loaded.
 */
using JALBERIO.Products.Mobile.Navigator.UI.AppIconResources;
using JALBERIO.Products.Mobile.Navigator.UI.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppResources = JALBERIO.Products.Mobile.Navigator.Business.Locale.AppResources;
using MenuListItemEnum = JALBERIO.Products.Mobile.Navigator.Business.Enums.MenuListItemEnum;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DarkModeTheme : ResourceDictionary
    {
        public DarkModeTheme()
        {
            SetAppIcons();
            InitializeComponent();
        }

        /// <summary>
        /// Each entry stores a dark icon under the shared icon key name, so a lookup of that key in
        /// this dictionary returns the dark image.
        /// </summary>
        private void SetAppIcons()
        {
            // Each key must be distinct, because a ResourceDictionary rejects a second Add with a
            // key it already holds.
            Add(SVGResources.HomeIcon, SVGResources.DarkHomeIcon);
            Add(SVGResources.UnitInfoIcon, SVGResources.DarkUnitInformationIcon);
            Add(SVGResources.ContactIcon, SVGResources.DarkContactIcon);
            Add(SVGResources.CompanyLinkIcon, SVGResources.DarkCompanyLinksIcon);
            Add(SVGResources.FAQIcon, SVGResources.DarkFAQIcon);
            Add(SVGResources.AboutIcon, SVGResources.DarkAboutIcon);
            Add(SVGResources.SettingIcon, SVGResources.DarkSettingIcon);
            Add(SVGResources.JALBERIOIcon, SVGResources.DarkJALBERIOIcon);
            // The splash key deliberately shares the same dark app icon as JALBERIOIcon.
            Add(SVGResources.JALBERIOSplashIcon, SVGResources.DarkJALBERIOIcon);
            Add(SVGResources.LogoutIcon, SVGResources.DarkLogoutIcon);
            Add(SVGResources.SignInIcon, SVGResources.DarkSigninIcon);
            Add(SVGResources.NavSignInIcon, SVGResources.DarkNavSignInIcon);
            Add(SVGResources.SearchIcon, SVGResources.DarkSearchIcon);
        }
    }
}
