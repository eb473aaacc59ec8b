/*
 * Provides contact data for the brand-model contact service from a JSON resource embedded in this
 * assembly, with no external storage. A fixed table of brands, keyed by brand code, is passed with
 * the resource stream to ModelContact.ReadContacts. The resulting list is built once in the static
 * constructor and kept in a static field, so every instance shares the same loaded data.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public partial class BrandModelContactMockService : IBrandModelContactService
    {
        /// <summary>
        /// Each key repeats its entry's BrandCode, so a lookup by code returns that brand. Several
        /// VRF brands share the search code "Variable Refrigerant Flow".
        /// </summary>
        static Dictionary<string, Brand> _brandDictionary = new Dictionary<string, Brand>
        {
          {"YOR", new Brand() {BrandCode = "YOR", Name = "York", SearchCodes = new string[] {"York"}}},
          {"YCH", new Brand() {BrandCode = "YCH", Name = "York Chillers", SearchCodes = new string[] {"York Chillers"}}},
          {"YVR", new Brand() {BrandCode = "YVR", Name = "York VRF", SearchCodes = new string[] {"York VRF", "Variable Refrigerant Flow"}}},
          {"HIT", new Brand() {BrandCode = "HIT", Name = "Hitachi VRF", SearchCodes = new string[] {"Hitachi VRF", "Variable Refrigerant Flow"}}},
          {"SMF", new Brand() {BrandCode = "SMF", Name = "Smartflex", SearchCodes = new string[] {"Smartflex"}}},
          {"QUA", new Brand() {BrandCode = "QUA", Name = "Quantech", SearchCodes = new string[] {"Quantech"}}},
          {"COL", new Brand() {BrandCode = "COL", Name = "Coleman", SearchCodes = new string[] {"Coleman"}}},
          {"EVC", new Brand() {BrandCode = "EVC", Name = "Evcon", SearchCodes = new string[] {"Evcon"}}},
          {"LUX", new Brand() {BrandCode = "LUX", Name = "Luxaire", SearchCodes = new string[] {"Luxaire"}}},
          {"FRJ", new Brand() {BrandCode = "FRJ", Name = "Fraser-Johnston", SearchCodes = new string[] {"Fraser-Johnston"}}},
          {"GRD", new Brand() {BrandCode = "GRD", Name = "Guardian", SearchCodes = new string[] {"Guardian"}}},
          {"JALBERIO", new Brand() {BrandCode = "JALBERIO", Name = "Dranotra Controls", SearchCodes = new string[] {"JALBERIO", "J.C.I.", "Dranotra Controls"}}},
          {"SR1", new Brand() {BrandCode = "SR1", Name = "Source 1", SearchCodes = new string[] {"Source 1", "Source One"}}},
          {"TMP", new Brand() {BrandCode = "TMP", Name = "TempMaster", SearchCodes = new string[] {"TempMaster"}}},
          {"CHA", new Brand() {BrandCode = "CHA", Name = "Champion", SearchCodes = new string[] {"Champion"}}},
          {"YMV", new Brand() {BrandCode = "YMV", Name = "York Mini VRF", SearchCodes = new string[] {"York Mini VRF", "Variable Refrigerant Flow"}}},
          {"SKY", new Brand() {BrandCode = "SKY", Name = "SKYMARK", SearchCodes = new string[] {"SKYMARK"}}},
          {"ENV", new Brand() {BrandCode = "ENV", Name = "Enviro-Tec", SearchCodes = new string[] {"Enviro-Tec"}}},
          {"UPG", new Brand() {BrandCode = "UPG", Name = "UPG", SearchCodes = new string[] {"UPG"}}},
        };

        static List<BrandModelContact> items;
        /// <summary>
        /// Runs once, on first use of the type. Static field initializers run before this body, so
        /// the brand table is complete before GetItems reads it. An exception here surfaces as
        /// TypeInitializationException and leaves the type unusable.
        /// </summary>
        static BrandModelContactMockService()
        {
            items = GetItems();
        }

        /// <summary>
        /// The contacts of the embedded Data/ModelContacts.json.
        /// </summary>
        private static List<BrandModelContact> GetItems()
        {
            // The resource name must match the embedded file's manifest name exactly.
            // GetManifestResourceStream returns null when no resource has that name.
            return ModelContact.ReadContacts(typeof(BrandModelContactMockService).Assembly.GetManifestResourceStream("JALBERIO.Products.Mobile.Navigator.Storage.Mocks.Data.ModelContacts.json"), _brandDictionary);
        }

        /// <summary>
        /// Holds no per-instance state, since all data lives in the static fields.
        /// </summary>
        public BrandModelContactMockService()
        {
        }
    }
}
