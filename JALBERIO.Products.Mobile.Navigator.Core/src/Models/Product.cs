/*
 * Product data mapped from JSON: Product with its attributes and customer, ProductAttribute
 * name-value pairs, ProductDetailData and ProductFeature. The only logic is the lazily computed
 * LongModelNumber. Reading it also sets IsPremier, so IsPremier stays false until LongModelNumber
 * has been read once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    /// <summary>
    /// The name of this object cannot change since it has to map to JSON.
    /// </summary>
    public class Product 
    {
        private string _longModelNumber;
        public string Id { get; set; }
        public string SerialNumber { get; set; }
        public string OrderNumber { get; set; }
        public string OrderLine { get; set; }
        public string OrderDescription { get; set; }
        public string BrandId { get; set; }
        public string BrandCode { get; set; }
        public string BrandDescription { get; set; }
        public List<ProductAttribute> Attributes { get; set; }
        public Customer Customer { get; set; }

        public string LongModelNumber
        {
            get
            {
                // The value is recomputed on every read while the cached value is empty, e.g. when
                // both attributes are missing and Id is null or empty.
                if (string.IsNullOrEmpty(_longModelNumber))
                {
                    var modelNumAttr = Attributes.Where(x => x.Name == "PIN1" || x.Name == "PIN2");
                    // Concatenates the PIN1 and PIN2 value labels, e.g. GV12 and 345 give GV12345;
                    // a missing attribute contributes nothing. A null Attributes list throws here.
                    _longModelNumber = modelNumAttr.FirstOrDefault(x => x.Name == "PIN1")?.ValueLabel + modelNumAttr.FirstOrDefault(x => x.Name == "PIN2")?.ValueLabel;

                    if (string.IsNullOrEmpty(_longModelNumber))
                        _longModelNumber = Id;

                    // Case-insensitive test of the first two characters. A null Id reaching this
                    // line makes IsMatch throw.
                    IsPremier = Regex.IsMatch(_longModelNumber, "^(GV|GZ|GT)", RegexOptions.IgnoreCase);
                }
                return _longModelNumber;
            }
        }

        public bool IsPremier { get; private set; } = false;
    }

    public class ProductAttribute
    {
        public string Name { get; set; }
        public string NameLabel { get; set; }
        /// <summary>
        /// For example, NameLabel Voltage and ValueLabel 460 give Voltage (460).
        /// </summary>
        public string IdText => NameLabel + " (" + ValueLabel + ")";
        public object Value { get; set; }
        public string ValueLabel { get; set; }
    }

    public class ProductDetailData
    {
        public string InternalReferenceId { get; set; }

        public List<ProductFeature> LongDescription { get; set; }
        public List<NomenItem> NomenclatureList { get; set; }

        public string Brand { get; set; }

        public string EquipmentURL { get; set; }

        public bool IsVisible { get; set; }

        public string SystemType { get; set; }

        public string SystemTypeDisplayName { get; set; }

        public string ProductImageFileName { get; set; }
        public bool ProductTechGuideDisabled { get; set; }
    }

    public class ProductFeature
    {
        public string Id { get; set; }
   
        public string Category { get; set; }

        public string Description { get; set; }
    }
}
