/*
 * Builds a fixed table of brand records keyed by brand code. Once per process, when the type is
 * first used, it loads the contact list from a JSON resource embedded in this assembly. The table
 * is passed to the reader alongside the resource stream, so the reader can tie contacts to these
 * brand entries. Both the table and the loaded list live in static fields, shared by every
 * instance of this partial class, so the data is built once and reused rather than reloaded per
 * object.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Storage;
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage 
{
    public partial class BrandModelContactService : IBrandModelContactService
    {
        /// <summary>
        /// Each key is identical to the BrandCode of its entry, and there are 21 entries, all with
        /// distinct keys. A repeated key in this collection initializer would make Add throw during
        /// type initialization, and the whole type would then be unusable. Lookups use the default
        /// string comparer, so they are ordinal and case-sensitive. Some entries carry more than
        /// one search code, and three of them share the same second code, so a search on that
        /// phrase can match several brands.
        /// </summary>
        static Dictionary<string, Brand> _brandDictionary = new Dictionary<string, Brand>()
            {
                {
                    "YOR",
                    new Brand
                    {
                        BrandCode = "YOR",
                        Name = "York",
                        SearchCodes = new [] { "York" }
                    }
                },
                {
                    "YCH",
                    new Brand
                    {
                        BrandCode = "YCH",
                        Name = "York Chillers",
                        SearchCodes = new [] { "York Chillers" }
                    }
                },
                {
                    "YVR",
                    new Brand
                    {
                        BrandCode = "YVR",
                        Name = "York VRF",
                        SearchCodes = new [] { "York VRF","Variable Refrigerant Flow" }
                    }
                },
                {
                    "HIT",
                    new Brand
                    {
                        BrandCode = "HIT",
                        Name = "Hitachi VRF",
                        SearchCodes = new [] { "Hitachi VRF","Variable Refrigerant Flow" }
                    }
                },
                {
                    "SMF",
                    new Brand
                    {
                        BrandCode = "SMF",
                        Name = "Smartflex",
                        SearchCodes = new [] { "Smartflex" }
                    }
                },
                {
                    "QUA",
                    new Brand
                    {
                        BrandCode = "QUA",
                        Name = "Quantech",
                        SearchCodes = new [] { "Quantech" }
                    }
                },
                {
                    "COL",
                    new Brand
                    {
                        BrandCode = "COL",
                        Name = "Coleman",
                        SearchCodes = new [] { "Coleman" }
                    }
                },
                {
                    "EVC",
                    new Brand
                    {
                        BrandCode = "EVC",
                        Name = "Evcon",
                        SearchCodes = new [] { "Evcon" }
                    }
                },
                {
                    "LUX",
                    new Brand
                    {
                        BrandCode = "LUX",
                        Name = "Luxaire",
                        SearchCodes = new [] { "Luxaire" }
                    }
                },
                {
                    "FRJ",
                    new Brand
                    {
                        BrandCode = "FRJ",
                        Name = "Fraser-Johnston",
                        SearchCodes = new [] { "Fraser-Johnston" }
                    }
                },
                {
                    "GRD",
                    new Brand
                    {
                        BrandCode = "GRD",
                        Name = "Guardian",
                        SearchCodes = new [] { "Guardian" }
                    }
                },
                {
                    "JALBERIO",
                    new Brand
                    {
                        BrandCode = "JALBERIO",
                        Name = "Dranotra Controls",
                        SearchCodes = new [] { "JALBERIO","J.C.I.","Dranotra Controls" }
                    }
                },
                {
                    "SR1",
                    new Brand
                    {
                        BrandCode = "SR1",
                        Name = "Source 1",
                        SearchCodes = new [] { "Source 1","Source One" }
                    }
                },
                {
                    "TMP",
                    new Brand
                    {
                        BrandCode = "TMP",
                        Name = "TempMaster",
                        SearchCodes = new [] { "TempMaster" }
                    }
                },
            {
                    "CHA",
                    new Brand
                    {
                        BrandCode = "CHA",
                        Name = "Champion",
                        SearchCodes = new [] { "Champion" }
                    }
                },
                {
                    "YMV",
                    new Brand
                    {
                        BrandCode = "YMV",
                        Name = "York Mini VRF",
                        SearchCodes = new [] { "York Mini VRF","Variable Refrigerant Flow" }
                    }
                },
                 {
                    "SKY",
                    new Brand
                    {
                        BrandCode = "SKY",
                        Name = "SKYMARK",
                        SearchCodes = new [] { "SKYMARK" }
                    }
                },
                 {
                    "ENV",
                    new Brand
                    {
                        BrandCode = "ENV",
                        Name = "Enviro-Tec",
                        SearchCodes = new [] { "Enviro-Tec" }
                    }
                },
                 {
                    "UPG",
                    new Brand
                    {
                        BrandCode = "UPG",
                        Name = "UPG",
                        SearchCodes = new [] { "UPG" }
                    }
                },
                 {
                    "CON",
                    new Brand
                    {
                        BrandCode = "CON",
                        Name = "CON",
                        SearchCodes = new [] { "CON" }
                    }
                },
                 {
                    "ABC",
                    new Brand
                    {
                        BrandCode = "ABC",
                        Name = "ABCOOLAIR",
                        SearchCodes = new [] { "ABCOOLAIR" }
                    }
                },

            };

        /// <summary>
        /// Holds the contacts read from the embedded resource. It is assigned once, by the static
        /// constructor, and every instance sees the same list, so any change made to it is visible
        /// everywhere in the process.
        /// </summary>
        static List<BrandModelContact> items = null;

        /// <summary>
        /// Static field initializers run in textual order before this body runs. That order
        /// guarantees the brand table is fully populated by the time GetItems hands it to the
        /// reader. If this constructor throws, for example because reading the resource fails, the
        /// runtime wraps the error in a TypeInitializationException. Every later use of the type
        /// then throws that same exception for the rest of the process.
        /// </summary>
        static BrandModelContactService()
        {
            // Runs at most once per process, on first access to the type. Work done here is not
            // repeated for each new service instance.
            items = GetItems();
        }

        /// <summary>
        /// The contacts of the embedded Data/ModelContacts.json.
        /// </summary>
        private static List<BrandModelContact> GetItems()
        {
            // The resource name is the default namespace followed by the folder and file name,
            // joined with dots. Moving or renaming the JSON file, or changing the project's
            // default namespace, changes this name. In that case GetManifestResourceStream returns
            // null rather than throwing, and that null is passed straight to ReadContacts without
            // any check here.
            return ModelContact.ReadContacts(typeof(BrandModelContactService).Assembly.GetManifestResourceStream("JALBERIO.Products.Mobile.Navigator.Storage.Data.ModelContacts.json"), _brandDictionary);
        }
    }
}
