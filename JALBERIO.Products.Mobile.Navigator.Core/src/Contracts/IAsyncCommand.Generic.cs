/*
 * Generic ICommand with an awaitable execute and a can-execute check on a typed parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public interface IAsyncCommand<T> : ICommand
	{
		Task ExecuteAsync(T parameter);
		bool CanExecute(T parameter);
	}
}
