/*
 * Supplies a fixed set of brand link groups. GetAllLinks builds three top-level LinksModel
 * entries, each a heading with a category, a title and a logo icon, whose AddressLinks hold child
 * LinksModel entries that pair a localized label with a web address. Nothing is fetched or cached:
 * the list is rebuilt on every call and returned through a completed task, which lets the method
 * meet the asynchronous ILinkService contract. Labels and icons are read from AppResources and
 * SVGResources when the list is built, and the constructor does nothing, so the service needs no
 * setup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
namespace JALBERIO.Products.Mobile.Navigator.Storage.Services {
    /// <summary>
    /// Links service.
    /// </summary>
    public class LinksService : ILinkService {
        
        /// <summary>
        /// Initializes the links service.
        /// </summary>
        public LinksService() {
        }
        
        /// <summary>
        /// Gets all links.
        /// </summary>
        /// <returns>The all links.</returns>
        public async Task<IEnumerable<LinksModel>> GetAllLinks() {
            // Task.FromResult gives an already completed task, so the await resumes at once. Fresh
            // lists and models are created on every call, so a caller may sort or edit the result
            // without changing what the next call returns.
            return await Task.FromResult(new List<LinksModel>() {
                new LinksModel(){
                    // Top-level entries set Category, Name and Icon and keep their links in
                    // AddressLinks, while child entries set only Name and Address and leave the
                    // other members unset. The three groups carry six, four and six links in turn.
                    Category = AppResources.CompanyShort_DranotraControls,
                    Name = AppResources.CompanyTitle_JALBERIO,
                    Icon = SVGResources.DranotraControlsLogoIcon,
                    AddressLinks = new List<LinksModel>() {
                        new LinksModel() { Name=AppResources.LinksPage_HvacEquipment, Address="http://www.vendor-buildings.example/buildings/hvac-equipment" },
                        new LinksModel() { Name=AppResources.LinksPage_Rooftop, Address="https://www.vendor-buildings.example/hvac-equipment/rooftop-units" },
                        new LinksModel() { Name=AppResources.LinksPage_HvacControls, Address="http://www.vendor-buildings.example/buildings/hvac-controls" },
                        new LinksModel() { Name=AppResources.LinksPage_ServiceParts, Address="http://www.service-parts.example/" },
                        new LinksModel() { Name=AppResources.LinksPage_OfferingsCatalog, Address="https://www.product-catalog.example/HN_ProductCatalog" },
                        new LinksModel() { Name=AppResources.LinksPage_Verasys, Address="http://www.controls-line.example/" }
                    }
                },
                new LinksModel(){
                    Category = AppResources.CompanyShort_TempMaster,
                    Name = AppResources.CompanyTitle_TMP,
                    Icon = SVGResources.TempMasterLogoIcon,
                    AddressLinks = new List<LinksModel>() {
                        new LinksModel() { Name=AppResources.LinksPage_PackagedCooling, Address="http://second-brand.example/equipment/packaged-cooling-and-heating" },
                        new LinksModel() { Name=AppResources.LinksPage_Controls, Address="http://second-brand.example/equipment/controls" },
                        new LinksModel() { Name=AppResources.LinksPage_FindYourRep, Address="http://second-brand.example/find-your-rep" },
                        new LinksModel() { Name=AppResources.LinksPage_OfferingsCatalog, Address="https://www.product-catalog.example/HN_ProductCatalog" }
                    }
                },
                new LinksModel(){
                    Category = AppResources.CompanyShort_York,
                    Name = AppResources.CompanyTitle_YOR,
                    Icon = SVGResources.YorkLogoIcon,
                    AddressLinks = new List<LinksModel>() {
                        new LinksModel() { Name=AppResources.LinksPage_CommercialEquipment, Address="http://www.third-brand.example/for-your-workplace/packaged-and-split-dx-systems" },
                        new LinksModel() { Name=AppResources.LinksPage_PackagedRooftopUnits, Address="http://www.third-brand.example/for-your-workplace/packaged-and-split-dx-systems/packaged-rooftop-units" },
                        new LinksModel() { Name=AppResources.LinksPage_SmartControls, Address="http://www.third-brand.example/for-your-workplace/packaged-and-split-dx-systems/smart-controls" },
                        new LinksModel() { Name=AppResources.LinksPage_Verasys, Address="http://www.third-brand.example/for-your-workplace/packaged-and-split-dx-systems/smart-controls/verasys" },
                        new LinksModel() { Name=AppResources.LinksPage_Residential, Address="http://www.service-parts.example/" },
                        new LinksModel() { Name=AppResources.LinksPage_OfferingsCatalog, Address="https://www.product-catalog.example/HN_ProductCatalog/" }
                    }
                },
            });
        }
    }
}
