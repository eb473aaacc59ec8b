using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Framework.Core
{
    /// <summary>
    /// Puts this assembly's services (encryption, HTTP) under the container's conventions.
    /// </summary>
    public class FrameworkRegistrar : IDependencyRegistrar
    {
    }
}
