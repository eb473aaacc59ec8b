/*
 * Contract returning DocumentDetail records for one unit, selected by the serial, model, brand,
 * brandNamem, internalRefId and fullModelNumber values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IDocumentService
	{
		Task<List<DocumentDetail>> GetDocuments(string serial, string model, string brand, string brandNamem, string internalRefId, string fullModelNumber);
	}
}
