/*
 * Builds the home screen's fixed menu of six tiles and turns a tile tap into navigation. The
 * constructor fills the tile control and creates an async command whose can-execute check asks the
 * bound HomeViewModel. The tile selection handler runs that command with the first selected item
 * and then clears the selection. The navigation method marks the view model busy, maps the item's
 * menu enum to a view model type for HomeMenuNavigationAsync (Settings runs SettingsCommand
 * instead), and clears the busy flag in a finally block.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Enums;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.UI.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    [ViewFor(typeof(HomeViewModel))]
    public partial class HomePage : NavMasterContentPage, ISelfRegistration
    {
        /// <summary>
        /// Cached copy of BindingContext, refreshed in OnBindingContextChanged; the Settings error
        /// handler and the finally block in HomePageNavigationAsync use it instead of re-reading
        /// BindingContext.
        /// </summary>
        private HomeViewModel viewModel;

        public IAsyncCommand<GenericListItem> NavigationCommand { get; private set; }

        public HomePage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();

            SetMenuList();

            // The can-execute predicate gives false when BindingContext is not a HomeViewModel,
            // because the null-conditional call yields a null bool? and GetValueOrDefault turns
            // that into false.
            NavigationCommand = new AsyncCommand<GenericListItem>(
                async (para) => await HomePageNavigationAsync(para).ConfigureAwait(false),
                (para) => ((BindingContext as HomeViewModel)?.CanExecuteSubmit()).GetValueOrDefault());
        }

        protected override void OnBindingContextChanged()
        {
            // Hard cast: a non-null binding context of any other type throws InvalidCastException
            // here, while a null context leaves the field null.
            viewModel = (HomeViewModel)BindingContext;
            base.OnBindingContextChanged();
        }

        private void SetMenuList()
        {
            List<GenericListItem> genericList = new List<GenericListItem>()
            {
                new GenericListItem()
                {
                    MenuItemEnum  = MenuListItemEnum.UnitInformation,
                    DisplayText = AppResources.HomePage_UnitInformation,
                    Icon = SVGResources.UnitInfo,
                    Description=AppResources.UnitDescription
                },
                new GenericListItem()
                {
                     MenuItemEnum  = MenuListItemEnum.Contacts,
                     DisplayText = AppResources.HomePage_Contacts,
                     Icon=SVGResources.Contact,
                     Description = AppResources.ContactDescription
                },
                new GenericListItem()
                {
                     MenuItemEnum  = MenuListItemEnum.CompanyLinks,
                     DisplayText = AppResources.HomePage_CompanyLinks,
                     Icon=SVGResources.Links,
                    Description = AppResources.CompanyLinksDescription
                },
                new GenericListItem()
                {
                     MenuItemEnum  = MenuListItemEnum.FAQ,
                     DisplayText = AppResources.FAQText,
                     Icon=SVGResources.FAQ,
                    Description = AppResources.FAQDescriptionText
                },
                new GenericListItem()
                {
                     MenuItemEnum  = MenuListItemEnum.Settings,
                     DisplayText = AppResources.HomePage_Settings,
                     Icon=SVGResources.Settings,
                    Description = AppResources.SettingsMenuDescription
                },
                new GenericListItem()
                {
                     MenuItemEnum  = MenuListItemEnum.About,
                     DisplayText = AppResources.HomePage_About,
                     Icon=SVGResources.About,
                    Description = AppResources.AboutMenuDescription
                },
            };

            // The order of this list is the order of the tiles, and each entry's MenuItemEnum is
            // the value HomePageNavigationAsync switches on.
            TileControl.TilesItemsSource = genericList;
        }

        private async Task HomePageNavigationAsync(GenericListItem selectedItem)
        {
            try
            {
                HomeViewModel homeViewModel = BindingContext as HomeViewModel;
                ((BaseViewModel)homeViewModel).IsBusy = true;
                var enumValue = selectedItem?.MenuItemEnum;
                // A null selected item makes enumValue null, so nothing navigates.
                if (enumValue == null)
                    return;
                switch (enumValue)
                {
                    case MenuListItemEnum.UnitInformation:
                        await homeViewModel.HomeMenuNavigationAsync<UnitSearchViewModel>();
                        break;
                    case MenuListItemEnum.Contacts:
                        await homeViewModel.HomeMenuNavigationAsync<ContactNumberSearchViewModel>();
                        break;
                    case MenuListItemEnum.CompanyLinks:
                        await homeViewModel.HomeMenuNavigationAsync<LinksViewModel>();
                        break;
                    case MenuListItemEnum.FAQ:
                        await homeViewModel.HomeMenuNavigationAsync<FAQViewModel>();
                        break;
                    case MenuListItemEnum.Settings:
                        // Settings is the only case that runs a command instead of
                        // HomeMenuNavigationAsync; Execute returns void and is not awaited, so
                        // this catch only sees exceptions thrown while Execute runs synchronously.
                        try
                        {
                            homeViewModel.SettingsCommand.Execute(this);
                        }
                        catch (System.Exception exp)
                        {
                            viewModel.LogError(this, exp);
                        }
                        break;
                    case MenuListItemEnum.About:
                        await homeViewModel.HomeMenuNavigationAsync<AboutViewModel>();
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                // Runs on every path out of the try block, including the early return and
                // exceptions from navigation, so the page is never left marked busy.
                viewModel.IsBusy = false;
            }
        }

        private void TileControl_TileSelectionChanged(object sender, EventArgs e)
        {
            if (e is SelectionChangedEventArgs args)
            {
                // A null CurrentSelection makes the comparison false, so both a null and an empty
                // selection are ignored.
                if (args.CurrentSelection?.Count > 0)
                {
                    var item = args.CurrentSelection[0] as GenericListItem;
                    NavigationCommand?.Execute(item);
                    // Execute starts navigation without awaiting it, so the selection is cleared
                    // right away; this lets the same tile be tapped again, and if clearing raises
                    // this event with an empty selection, the Count check above skips it.
                    TileControl.TilesSelectedItem = null; //to reset the tile control
                }
            }
        }
    }
}
