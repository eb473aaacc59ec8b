/*
 * Parameterless ICommand with an awaitable execute and a can-execute check.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IAsyncCommand : ICommand
	{
		Task ExecuteAsync();
		bool CanExecute();
	}
}
