using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Core.Mobile.Framework
{
    /// <summary>
    /// Puts this assembly's services (navigator, logger, database initializer) under the
    /// container's conventions.
    /// </summary>
    public class FrameworkRegistrar : IDependencyRegistrar
    {
    }
}
