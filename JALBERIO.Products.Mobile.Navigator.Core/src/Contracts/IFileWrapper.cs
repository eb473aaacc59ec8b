/*
 * Contract for moving a file from a source path to a destination path.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IFileWrapper
	{
		void MoveFile(string source, string destination);
	}
}
