/*
 * Pairs one document id string with a Uri, with no checks or logic.
 */
using System;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class SFDCDocumentResponse
    {
        public Uri URL { get; set; }
        public string pDocumentId { get; set; }
    }
}
