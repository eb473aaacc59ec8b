/*
 * User query result with the shared count, done flag and records layout; each record adds an Id, a
 * logged-in account value and a user type, all strings.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class SOQLUserResponse
    {
        public int totalSize { get; set; }
        public bool done { get; set; }
        public List<UserRecord> records { get; set; }
    }

    public class UserRecord
    {
        public Attributes attributes { get; set; }
        public string Id { get; set; }
        public string Logged_In_Account__c { get; set; }
        public string UserType { get; set; }
    }
}
