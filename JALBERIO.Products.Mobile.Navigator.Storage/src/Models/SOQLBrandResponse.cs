/*
 * Query result shape with a count, a done flag and brand records; its Attributes class is also
 * used by the account, contact and user records.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class SOQLBrandResponse
    {
        public int totalSize { get; set; }
        public bool done { get; set; }
        public List<BrandRecord> records { get; set; }
    }

    public class Attributes
    {
        public string type { get; set; }
        public string url { get; set; }
    }

    public class BrandRecord
    {
        public Attributes attributes { get; set; }
        public string Brand__c { get; set; }
    }
}
