/*
 * One collected value: an attribute name, the time it was collected and a decimal value.
 */
using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class ConnectedData
    {
        public string Attribute { get; set; }

        public DateTime DateCollected { get; set; }

        public decimal Value { get; set; }
    }
}
