/*
 * Asks an implementation to open the phone dialer for a number.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Services
{
    using System.Threading.Tasks;

    public interface IPhoneDialerService
    {
        Task OpenPhoneDialer(string number);
    }
}
