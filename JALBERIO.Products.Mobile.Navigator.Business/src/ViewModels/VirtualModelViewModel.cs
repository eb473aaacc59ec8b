/*
 * Holds an IConnectedDataService received at construction and declares ISelfRegistration, but adds
 * no commands, properties or behaviour of its own to BaseViewModelEx.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class VirtualModelViewModel : BaseViewModelEx, ISelfRegistration
    {
        private IConnectedDataService _connectedDataService;
        public VirtualModelViewModel(IConnectedDataService connectedDataServicee, IBaseViewModelArgs args) : base(args)
        {
            _connectedDataService = connectedDataServicee;
        }
    }
}
