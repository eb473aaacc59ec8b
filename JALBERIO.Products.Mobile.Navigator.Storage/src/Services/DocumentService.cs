using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
    /// <summary>
    /// Fetches the product documents for one unit from the documents API.
    /// </summary>
    public class DocumentService : BaseService, IDocumentService
    {
        public DocumentService(IConfiguration config, ILogger logger, QRSession session, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
        {
        }

        /// <summary>
        /// Returns null rather than throwing when the request fails. While the call is running, the
        /// global document-loading flag is set.
        /// </summary>
        public async Task<List<DocumentDetail>> GetDocuments(string serial, string model, string brand, string brandName, string internalRefId, string fullModelNumber)
        {
            try
            {
                // The finally block clears this flag on every exit path, including exceptions.
                GlobalConstants.IsDocumentLoading = true;
                // Each segment is escaped so that slashes or spaces in a serial or model cannot
                // change the shape of the path. The segments are joined with '/', keeping empty
                // ones in place. A null segment throws inside the try, so the call is
                // logged and returns null.
                string route = "/api/documents/v2/" + string.Join("/", Uri.EscapeDataString(serial), Uri.EscapeDataString(brand), Uri.EscapeDataString(model), Uri.EscapeDataString(brandName), Uri.EscapeDataString(internalRefId), Uri.EscapeDataString(fullModelNumber));
                return await Get<List<DocumentDetail>>(cy.AzureFxURL, route);
            }
            catch (Exception ex)
            {
                LogError(this, ex);
                return null;
            }
            finally
            {
                GlobalConstants.IsDocumentLoading = false;
            }
        }
    }
}
