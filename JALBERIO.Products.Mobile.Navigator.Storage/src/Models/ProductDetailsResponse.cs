/*
 * Shapes for a product details reply. ProductDetailsResponse groups performance inputs, system
 * data and pricing alongside a Response member and several loosely typed ones. ProductSystemData
 * holds ProductDetail entries, and each entry can carry a ProductDescrptionInfo whose
 * NomenclatureItem lines give headed text tied to a ModelCharacter and a sort order. MLP entries
 * with a currency and an amount are grouped by system type under CommercialPackage. The file holds
 * only auto-properties, so every value is whatever has been assigned to it.
 */
using System.Collections.Generic;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    /// <summary>
    /// Response from GET .../api/product/details/{brand code}/{model number}/{full model number}
    /// </summary>
    public class ProductDetailsResponse
    {
        public object ItemGuidId { get; set; }
        public object SystemAssignments { get; set; }
        public List<object> AccessoriesData { get; set; }
        public object PerformanceData { get; set; }
        /// <summary>
        /// PerformanceInputData, ProductSystemData and PricingData are typed, but most other
        /// members are object or List&lt;object&gt;, so their contents must be cast or inspected
        /// before use.
        /// </summary>
        public PerformanceInputData PerformanceInputData { get; set; }
        public List<object> WarningsData { get; set; }
        public ProductSystemData ProductSystemData { get; set; }
        public PricingData PricingData { get; set; }
        public bool ValidPerformance { get; set; }
        public object ERVPerformanceResult { get; set; }
        public object ERVCondition { get; set; }
        public object ERVOptionAccessory { get; set; }
        public List<object> DrawingsData { get; set; }
        public object UpgValidateOutputs { get; set; }
        public object ResSplitConfiguration { get; set; }
        public Response response { get; set; }
    }

    /// <summary>
    /// All numeric inputs are non-nullable doubles, so an unset value reads as 0 and cannot be told
    /// apart from a real reading of 0.
    /// </summary>
    public class PerformanceInputData
    {
        public double outdoorDrybulb { get; set; }
        public double drybulbCooling { get; set; }
        public double wetbulbCooling { get; set; }
        public double supplyAir { get; set; }
        public double enteringDrybulbHeating { get; set; }
        public double drybulbHeating { get; set; }
        public double esp { get; set; }
        public double perfomanceGroup { get; set; }
        public double perfomanceData { get; set; }
        public double altitude { get; set; }
        public string option { get; set; }
        public string modelNumber { get; set; }
        public bool useMixedAir { get; set; }
        public double reheatoutdoordrybuld { get; set; }
        public double indoorcoilDB { get; set; }
        public double indoorcoilWB { get; set; }
        public string electricalDerate { get; set; }
        public bool electricalRating { get; set; }
        public double drybulboutdoorair { get; set; }
        public double drybulbreturnair { get; set; }
        public double wetbulboutdoorair { get; set; }
        public double wetbulbreturnair { get; set; }
        public double rhoutdoor { get; set; }
        public double rhreturn { get; set; }
        public double cfmoutdoorair { get; set; }
        public double cfmreturnair { get; set; }
        public double flowrateGPM { get; set; }
        public double ethyleneGlycol { get; set; }
        public double enteringwaterTemp { get; set; }
        public double steamPress { get; set; }
        public double exhaustAirCFM { get; set; }
        public double exhaustAirSP { get; set; }
        public double unitStaticResistance { get; set; }
        public string refrigerantType { get; set; }
        public string heatType { get; set; }
        public bool isReheat { get; set; }
        public bool isHeatPump { get; set; }
    }

    public class NomenclatureItem
    {
        public string Heading { get; set; }
        public string Text { get; set; }
        public bool IsBulletPoint { get; set; }
        public string ModelCharacter { get; set; }
        /// <summary>
        /// SortOrder is an int here, so ordering is numeric: 9 comes before 10, which a text sort
        /// key would not give.
        /// </summary>
        public int SortOrder { get; set; }
    }

    /// <summary>
    /// Pairs a block of description text with NomenclatureItem lines; Items stays null when unset.
    /// </summary>
    public class ProductDescrptionInfo
    {
        public string Text { get; set; }
        public List<NomenclatureItem> Items { get; set; }
    }

    /// <summary>
    /// IsVisible and ProductTechGuideDisabled default to false, so an entry that never sets
    /// IsVisible reads as not visible.
    /// </summary>
    public class ProductDetail
    {
        public string SystemType { get; set; }
        public string ProductImageFileName { get; set; }
        public string ProductDescription { get; set; }
        public ProductDescrptionInfo ProductDescrptionInfo { get; set; }
        public string ProductTechGuideCatalogId { get; set; }
        public bool ProductTechGuideDisabled { get; set; }
        public bool IsVisible { get; set; }
        public string SystemTypeDisplayName { get; set; }
    }

    public class ProductSystemData
    {
        public List<ProductDetail> ProductDetails { get; set; }
    }

    public class MLP
    {
        public object ModelNumber { get; set; }
        public string Currency { get; set; }
        public double Amount { get; set; }
        public string VarCond { get; set; }
        public double Family { get; set; }
    }

    public class CommercialPackage
    {
        public string SystemType { get; set; }
        /// <summary>
        /// TotalMLP is stored on its own; nothing here sums the Amount values of the MLP list into
        /// it.
        /// </summary>
        public double TotalMLP { get; set; }
        public List<MLP> MLP { get; set; }
    }
}
