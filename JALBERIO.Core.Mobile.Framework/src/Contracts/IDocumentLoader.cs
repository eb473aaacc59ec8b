using System;
using System.Threading.Tasks;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface IDocumentLoader
    {
        /// <summary>
        /// Downloads the document and opens it in the device's viewer.
        /// </summary>
        Task PreviewDocument(Uri uri, string fileName);
    }
}
