/*
 * Backs a shopping cart screen. The constructor builds a fixed list of two cart items, and
 * Subtotal is recomputed from that list on every read.
 */
using System.Collections.Generic;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class ShoppingCartViewModel : BaseViewModelEx, ISelfRegistration
    {
        public ShoppingCartViewModel(IBaseViewModelArgs args) : base(args)
        {
            SetItems();
        }
        public List<ShoppingCartItem> Items { get; set; }

        /// <summary>
        /// Adds up each item's ExtendedPrice as stored, without multiplying Quantity by PriceEach.
        /// For the two items built here that is 115.55 + 77.36 = 192.91, and an empty list gives
        /// 0.0. The setter discards any value.
        /// </summary>
        public double Subtotal
        {
            get
            {
                double subtotal = 0.0;
                foreach (var item in Items)
                {
                    subtotal += item.ExtendedPrice;
                }

                return subtotal;
            }
            set { }
        }

        void SetItems()
        {
            // Runs in the constructor, before Subtotal can be read, since Subtotal walks Items.
            Items = new List<ShoppingCartItem>(new[]
            {
                new ShoppingCartItem
                {
                    PartNumber    = "S1-02926835000",
                    Description   = "MANIFOLD,2 BURNER WITH ORIFICES, 65K",
                    ImageUrl      = null,
                    Quantity      = 1,
                    PriceEach     = 115.55,
                    ExtendedPrice = 115.55
                },
                new ShoppingCartItem
                {
                    PartNumber    = "S1-02537499000",
                    Description   = "SENSOR,FLAME,GAS",
                    ImageUrl      = "https://www.partsimages.example/woeimg/00356553.jpg",
                    Quantity      = 2,
                    PriceEach     = 38.36,
                    ExtendedPrice = 77.36
                }
            });
        }
    }
}
