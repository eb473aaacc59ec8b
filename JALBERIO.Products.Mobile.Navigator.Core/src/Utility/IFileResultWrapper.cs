/*
 * Abstraction over a picked file: its name, its full path, and a way to open it for reading.
 */
using System.IO;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Core.Utility
{
	public interface IFileResultWrapper
	{
		string FileName { get; set; }

		string FullPath { get; set; }

		Task<Stream> OpenReadAsync();
	}
}
