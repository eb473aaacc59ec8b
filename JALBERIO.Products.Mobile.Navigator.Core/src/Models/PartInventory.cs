/*
 * Plain data record for a part: identifiers, description, drawing and image references,
 * availability, used and on-hand counts, price and SupersededPartNumber. Quantities and price
 * carry no validation, so any int or double value passes through.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class PartInventory
    {
        public PartInventory()
        {
        }

        public string Category { get; set; }

        public string PartNumber { get; set; }

        public string Description { get; set; }

        public string DrawingNumber { get; set; }

        public string ImageUrl { get; set; }

        public PartAvailability PartAvailability { get; set; }

        public int QuantityUsed { get; set; }

        public int OnHandQuantity { get; set; }

        /// <summary>
        ///  Gets or sets the price.
        /// </summary>
        /// <value>
        ///   The price.
        /// </value>
        public double Price { get; set; }

        public string SupersededPartNumber { get; set; }
    }
}
