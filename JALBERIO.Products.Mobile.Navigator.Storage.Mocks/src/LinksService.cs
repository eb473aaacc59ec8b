/*
 * Supplies a fixed, in-memory list of web links grouped by category through ILinkService.
 * GetAllLinks builds the whole list on every call and returns it through an already completed
 * task, so callers can await it like any other async source while no I/O or shared state is
 * involved.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts; 
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System;
using System.Collections.Generic; 
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    /// <summary>
    /// Holds no fields, so every instance returns identical data and the class needs no setup or
    /// disposal.
    /// </summary>
    public class LinksService : ILinkService
    {
        public LinksService()
        {
        }

        /// <summary>
        /// Returns 19 entries in a fixed order: seven under YOR, seven under JALBERIO, then five
        /// under TMP. Name is not unique across categories, since Home appears in all three and
        /// Verasys in two with different addresses, so identifying an entry needs Category and Name
        /// together.
        /// </summary>
        public async Task<IEnumerable<LinksModel>> GetAllLinks()
        {
            // Task.FromResult gives an already completed task, so the await finishes
            // synchronously. A new List is built on each call, so a caller that changes the result
            // does not affect later calls.
            return await Task.FromResult(new List<LinksModel>
            {
                new LinksModel { Category = "YOR", Name = "Home", Address = "http://www.brand-one.example/"},
                new LinksModel { Category = "YOR", Name = "Commercial Equipment", Address = "http://www.brand-one.example/for-your-workplace/packaged-and-split-dx-systems" },
                new LinksModel { Category = "YOR", Name = "Packaged Rooftop Units", Address = "http://www.brand-one.example/for-your-workplace/packaged-and-split-dx-systems/packaged-rooftop-units" },
                new LinksModel { Category = "YOR", Name = "Smart Controls", Address = "http://www.brand-one.example/for-your-workplace/packaged-and-split-dx-systems/smart-controls" },  
                new LinksModel { Category = "YOR", Name = "Verasys", Address = "http://www.brand-one.example/for-your-workplace/packaged-and-split-dx-systems/smart-controls/verasys" },
                new LinksModel { Category = "YOR", Name = "Residential & Light commercial parts", Address = "http://www.parts-store.example/" },
                new LinksModel { Category = "YOR", Name = "Offerings & Catalog", Address = "https://www.catalog-portal.example/HN_ProductCatalog/" },
                new LinksModel { Category = "JALBERIO", Name = "Home", Address = "http://www.parent-company.example/" },
                new LinksModel { Category = "JALBERIO", Name = "HVAC Equipment", Address = "http://www.parent-company.example/buildings/hvac-equipment" },
                new LinksModel { Category = "JALBERIO", Name = "Rooftop", Address = "https://www.parent-company.example/hvac-equipment/rooftop-units" },
                new LinksModel { Category = "JALBERIO", Name = "HVAC Controls", Address = "http://www.parent-company.example/buildings/hvac-controls" },
                new LinksModel { Category = "JALBERIO", Name = "Service Parts", Address = "http://www.parts-store.example/" },
                new LinksModel { Category = "JALBERIO", Name = "Offerings & Catalogs", Address = "https://www.catalog-portal.example/HN_ProductCatalog" },
                new LinksModel { Category = "JALBERIO", Name = "Verasys", Address = "http://www.controls-brand.example/" },
                new LinksModel { Category = "TMP", Name = "Home", Address = "http://brand-two.example/" },
                new LinksModel { Category = "TMP", Name = "Packaged Cooling & Heating Units", Address = "http://brand-two.example/equipment/packaged-cooling-and-heating" },
                new LinksModel { Category = "TMP", Name = "Controls", Address = "http://brand-two.example/equipment/controls" },
                new LinksModel { Category = "TMP", Name = "Find your Rep", Address = "http://brand-two.example/find-your-rep" },
                new LinksModel { Category = "TMP", Name = "Offerings & Catalogs", Address = "https://www.catalog-portal.example/HN_ProductCatalog" },

            });
        }
    }
}
