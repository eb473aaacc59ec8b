/*
 * Reports biometric state as a pair: a bool and a BiometricAuthEnum status value.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Services
{
    using JALBERIO.Products.Mobile.Navigator.Business.Util;
    using System;

    public interface IBiometricAuthentication
    {
        Tuple<bool, BiometricAuthEnum> GetBiometricStatus();
    }
}
