/*
 * Loads a JSON list of model contacts and flattens it into one BrandModelContact per phone entry.
 * Each deserialized ModelContact carries only a brand code, which ReadContacts resolves against a
 * supplied brand dictionary into a BrandModel. init must run after Brand and the identifiers are
 * set, because it builds the search string from them. BrandModel equality and hashing use only
 * brand code and model number. ContactDisplayModel is a list of contacts for one BrandModel that
 * also exposes their phone entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class Brand
    {
        public string BrandCode { get; set; }
        public string Name { get; set; }
        public string[] SearchCodes { get; set; }
    }

    public class ModelContact
    {
        public Brand Brand { get; set; }
        public string ModelNumber { get; set; }
        public string Product { get; set; }
        public bool IsJalberioEmployeeOnly { get; set; }

        public List<PhoneExtension> PhoneList { get; set; }

        /// <summary>
        /// Builds one contact per phone entry of each model in a ModelContacts.json, whose Brand
        /// holds only a key of brands.
        /// </summary>
        public static List<BrandModelContact> ReadContacts(Stream json, IDictionary<string, Brand> brands)
        {
            var lst = new List<BrandModelContact>();
            // Disposing the reader also closes the caller's stream.
            using (var reader = new StreamReader(json))
            {
                foreach (var model in JsonConvert.DeserializeObject<List<ModelContact>>(reader.ReadToEnd()))
                {
                    // The brands indexer throws KeyNotFoundException for a code missing from the
                    // dictionary, and a model with a null PhoneList makes Select throw.
                    var brandModel = new BrandModel
                    {
                        Brand = brands[model.Brand.BrandCode],
                        ModelNumber = model.ModelNumber,
                        Product = model.Product,
                        IsJalberioEmployeeOnly = model.IsJalberioEmployeeOnly
                    };
                    brandModel.init();
                    // All contacts of one model share the same BrandModel instance.
                    lst.AddRange(model.PhoneList.Select(x => new BrandModelContact { BrandModel = brandModel, PhoneExtension = x }));
                }
            }
            return lst;
        }
    }

    public class BrandModel
    {
        public Brand Brand { get; set; }
        public string ModelNumber { get; set; }
        public string Product { get; set; }
        public bool IsJalberioEmployeeOnly { get; set; }
        /// <summary>
        /// Plain concatenation with no separator, e.g. model X1, product P and brand name N give
        /// X1PN; Brand must be set.
        /// </summary>
        public string UniqueGroupKey { get => ModelNumber + Product + Brand.Name; }
        public string SearchString { get; private set; }
        public void init()
        {
            // For example, model X1, product P and search codes A and B give X1_P_A_B. A null
            // Brand or SearchCodes passes null to Join, which throws.
            SearchString = ModelNumber + "_" + Product + "_" + string.Join("_", Brand?.SearchCodes);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BrandModel);
        }

        public bool Equals(BrandModel other)
        {
            return other != null &&
                this.Brand.BrandCode.Equals(other.Brand.BrandCode) &&
                this.ModelNumber.Equals(other.ModelNumber);
        }

        public override int GetHashCode()
        {
            // Combines the brand code and model number hashes, the same two fields Equals
            // compares, so models that are equal also hash equal.
            return (unchecked((int)2166136261 * 16777619) ^ Brand.BrandCode.GetHashCode()) * 16777619 ^ ModelNumber.GetHashCode();
        }
    }

    public class BrandModelContact
    {
        public BrandModel BrandModel { get; set; }
        public PhoneExtension PhoneExtension {get;set;}

    }

    public class ContactDisplayModel : List<BrandModelContact>
    {
        public BrandModel Brand { get; private set; }
        public List<PhoneExtension> ContactList => this.Select(s => s.PhoneExtension).ToList();

        public ContactDisplayModel(BrandModel brand, List<BrandModelContact> contacts) : base(contacts)
        {
            this.Brand = brand;
        }
    }

    public class PhoneExtension
    {
        public string Description { get; set; }
        public string Phone { get; set; }
        public string Extension { get; set; }

        public bool Note { get; set; }
    }
}
