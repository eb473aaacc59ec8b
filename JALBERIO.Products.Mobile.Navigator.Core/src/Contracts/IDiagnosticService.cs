/*
 * Contract that uploads the log file and returns a string result.
 */
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IDiagnosticService
	{
		Task<string> UploadLogFileAsync();
	}
}
