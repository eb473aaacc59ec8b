/*
 * Android implementation of IBiometricAuthentication, registered with the Xamarin.Forms
 * DependencyService, that reports whether fingerprint sign-in is available.
 */
using System;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Droid;
using Plugin.Fingerprint;

[assembly: Xamarin.Forms.Dependency(typeof(BiometricAuthentication))]

namespace JALBERIO.Products.Mobile.Navigator.Droid
{
    /// <summary>
    /// Android's answer to BioAuthUtils: whether this device can sign in with a fingerprint.
    /// </summary>
    public class BiometricAuthentication : IBiometricAuthentication
    {
        public Tuple<bool, BiometricAuthEnum> GetBiometricStatus()
        {
            // Blocks the calling thread until the plugin's availability check completes.
            var available = CrossFingerprint.Current.IsAvailableAsync(false).GetAwaiter().GetResult();
            // There are only two outcomes: true maps to UserEnrolled, and false maps to
            // DoNotSupportBiometric.
            return Tuple.Create(available, available ? BiometricAuthEnum.UserEnrolled : BiometricAuthEnum.DoNotSupportBiometric);
        }
    }
}
