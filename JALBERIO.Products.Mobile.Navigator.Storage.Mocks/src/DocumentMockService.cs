/*
 * Reads a unit's document details from a per-serial JSON file through the base class's Get. It
 * then rewrites each entry's AuthorizedURL into a path under the current directory. Any exception
 * is logged and turned into a null result. Only serial is used; the other parameters are ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    using Core.Contracts;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Core.Models;
    using System.IO;

    public class DocumentMockService : BaseMockService, IDocumentService
    {
        public DocumentMockService(IConfiguration config, ILogger logger, QRSession session) : base(config,logger,session)
        {
           
        }

        public async Task<List<DocumentDetail>> GetDocuments(string serial, string model, string brand, string brandName, string internalRefId, string fullModelNumber)
        {
            try
            {
                // Lower-casing makes "AB12" and "ab12" read the same file, documents_ab12.json. A
                // null serial throws here, which ends in the catch.
                var fileName = $"documents_{serial.ToLower()}.json";
                var settings = await this.Get<List<DocumentDetail>>(fileName);

                settings.ForEach(x => {

                    // Replaces the {serial} placeholder, then places the result under the current
                    // directory. For example, "docs/{serial}/a.pdf" with serial "AB12" becomes a
                    // path ending in docs/ab12/a.pdf.
                    x.AuthorizedURL = new Uri(Path.Combine(Environment.CurrentDirectory, x.AuthorizedURL.ToString().Replace("{serial}", serial.ToLower())));
                });

                return settings;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                
                // Callers must check for null, which they get for any exception raised above.
                return null;
            }
        }
    }
}
