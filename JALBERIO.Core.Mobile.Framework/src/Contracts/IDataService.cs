using System.Threading.Tasks;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    /// <summary>
    /// A local store that prepares itself (creates its tables) once at start.
    /// </summary>
    public interface IDataService
    {
        Task<bool> Initialize();
    }

    /// <summary>
    /// Initializes every registered IDataService.
    /// </summary>
    public interface IDatabaseInitializer
    {
        Task Initialize();
    }
}
