namespace JALBERIO.Framework.Core.Contracts.Meta
{
    /// <summary>
    /// A class registered as itself, one instance per resolve.
    /// </summary>
    public interface ISelfRegistration
    {
    }

    /// <summary>
    /// A class registered as itself and as its interfaces, one instance for the container.
    /// </summary>
    public interface ISingletonRegistration
    {
    }

    /// <summary>
    /// Marks an assembly whose classes the container registers by convention.
    /// </summary>
    public interface IDependencyRegistrar
    {
    }
}
