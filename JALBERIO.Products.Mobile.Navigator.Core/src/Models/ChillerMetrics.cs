/*
 * Timestamped numeric reading whose JSON uses the short property names a and b.
 */
using Newtonsoft.Json;
using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class ChillerMetrics
    {
        [JsonProperty("a")]
        public DateTime TimeStamp { get; set; }

        [JsonProperty("b")]
        public double RawMetrics { get; set; }
    }
}
