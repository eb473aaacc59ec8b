/*
 * Declares one asynchronous app-update operation that yields a bool result.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Services
{
    using System.Threading.Tasks;

    public interface IAppUpdate
    {
        Task<bool> ForceAppUpdateAsync();
    }
}
