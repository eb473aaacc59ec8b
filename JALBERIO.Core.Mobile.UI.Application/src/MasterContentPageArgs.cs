/*
 * An empty class implementing IMasterContentPageArgs, with no members of its own.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;

namespace JALBERIO.Core.Mobile.UI.Application
{
    public class MasterContentPageArgs : IMasterContentPageArgs
    {
    }
}
