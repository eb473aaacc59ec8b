/*
 * Same count, done flag and records layout as the other query results, with each record holding a
 * user type string and Attributes.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class SOQLNavConResponse
    {
        public int totalSize { get; set; }
        public bool done { get; set; }
        public List<NavConRecord> records { get; set; }
    }

    public class NavConRecord
    {
        public Attributes attributes { get; set; }
        public string User_Type__c { get; set; }
    }
}
