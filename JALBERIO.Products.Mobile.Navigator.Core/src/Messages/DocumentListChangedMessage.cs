/*
 * Message carrying a list of document details, stored as passed and not replaceable from outside
 * the class.
 */
using System.Collections.Generic;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Messages
{
    public class DocumentListChangedMessage
    {
        public DocumentListChangedMessage(List<DocumentDetail> docs)
        {
            Documents = docs;
        }

        public List<DocumentDetail> Documents { get; private set; }
    }
}
