/*
 * Contract that asynchronously returns the full set of LinksModel entries.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    public interface ILinkService
    {
		Task<IEnumerable<LinksModel>> GetAllLinks();
    }
}
