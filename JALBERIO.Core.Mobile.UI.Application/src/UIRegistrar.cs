using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Core.Mobile.UI.Application
{
    /// <summary>
    /// Puts this assembly's services (page arguments, document loader) under the container's
    /// conventions.
    /// </summary>
    public class UIRegistrar : IDependencyRegistrar
    {
    }
}
