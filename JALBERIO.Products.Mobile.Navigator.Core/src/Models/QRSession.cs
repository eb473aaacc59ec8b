/*
 * Session subtype implementing the framework's ISingletonRegistration that adds a document list.
 * The list starts empty, so callers can add to it without a null check.
 */
using System.Collections.Generic;
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Core.Mobile.Framework.Contracts.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class QRSession : Session, ISingletonRegistration
    {
        public List<DocumentDetail> Documents { get; set; }
        
        public QRSession():base()
        {
            Documents = new List<DocumentDetail>();
        }
    }
}
