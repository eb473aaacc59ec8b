/*
 * Declares a DependencyRegistrar implementing IDependencyRegistrar; its class body adds no members
 * of its own.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using UIPlatform = JALBERIO.Core.Mobile.UI.FilePicker;

namespace JALBERIO.Core.Mobile.UI.FilePicker
{
    public class DependencyRegistrar: IDependencyRegistrar
    {
       
    }
}
