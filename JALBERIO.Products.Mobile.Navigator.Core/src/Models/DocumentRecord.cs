/*
 * Groups a record's document details with its identifiers, brand name and audience list, with no
 * logic of its own.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class DocumentRecord
    {
        public string Id { get; set; }

        public string InternalReferenceId { get; set; }

        public string BrandName { get; set; }

        public List<DocumentDetail> DocumentDetails { get; set; }

        public List<string> Audience { get; set; }
    }
}
