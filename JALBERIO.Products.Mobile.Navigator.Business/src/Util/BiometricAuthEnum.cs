/*
 * Lists the biometric readiness outcomes reported by IBiometricAuthentication.GetBiometricStatus.
 * They range from an enrolled user through missing enrollment, an unsecured keyguard, and no
 * support or permission, to an unknown error.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
    using JALBERIO.Products.Mobile.Navigator.Core.Models;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using JALBERIO.Products.Mobile.Navigator.Business.Services;

    public enum BiometricAuthEnum
    {
        UserEnrolled,
        UserNotEnrolled,
        KeyguardNotSecured,
        DoNotSupportBiometric,
        NoPermissionForBiometric,
        UnknownError
    }

}
