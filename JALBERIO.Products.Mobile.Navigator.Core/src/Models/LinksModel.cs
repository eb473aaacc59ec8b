/*
 * Link entry with category, name, address and icon that can nest further links through
 * AddressLinks. DisplayText is an alias that reads and writes Name.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class LinksModel
    {
        public string Category { get; set; }

        public string DisplayText {
            get => Name;
            set => Name = value;
        }

        public string Name { get; set; }

        public string Address { get; set; }
        public string Icon { get; set; }

        public List<LinksModel> AddressLinks { get; set; }
    }
}
