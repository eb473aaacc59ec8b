/*
 * Cart line with part details, quantity, unit price and extended price. ExtendedPrice is stored,
 * not computed from Quantity and PriceEach.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class ShoppingCartItem
    {

        public ShoppingCartItem()
        {
        }

        public string PartNumber { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }

        public int Quantity { get; set; }

        public double PriceEach { get; set; }

        public double ExtendedPrice { get; set; }
    }
}
