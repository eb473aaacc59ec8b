/*
 * Contract for resolving a registered service from the container by its type.
 */
namespace JALBERIO.Framework.Core.Contracts.Meta
{
    public interface IContainerManager
    {
        T Resolve<T>() where T : class;
    }
}
