/*
 * Master page view model with no behaviour of its own; everything comes from BaseViewModelEx and
 * the arguments passed to its constructor.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.MasterDetails
{
    using JALBERIO.Core.Mobile.Framework.Contracts;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.Core;
    using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

    public class MasterViewModel : BaseViewModelEx, ISelfRegistration
    {
        public MasterViewModel(IBaseViewModelArgs args) : base(args)
        {
        }
    }
}
