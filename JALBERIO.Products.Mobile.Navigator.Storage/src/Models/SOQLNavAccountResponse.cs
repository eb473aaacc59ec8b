/*
 * Same count, done flag and records layout as the brand result, but each record holds a seller
 * type string plus Attributes.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class SOQLNavAccResponse
    {
        public int totalSize { get; set; }
        public bool done { get; set; }
        public List<NavAccRecord> records { get; set; }
    }

    public class NavAccRecord
    {
        public Attributes attributes { get; set; }
        public string Seller_Type__c { get; set; }
    }
}
