// Stands in for Plugin.Fingerprint: a device with no biometric sensor unless a test sets availability and answers.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        public static IFingerprint Current { get; set; } = new StandInFingerprint();

        /// <summary>Android hands over how to reach the current activity; this host keeps it and needs it for nothing.</summary>
        public static void SetCurrentActivityResolver(Func<object> resolver)
        {
            ActivityResolver = resolver;
        }

        internal static Func<object> ActivityResolver { get; private set; }
    }

    /// <summary>
    /// Not available by default. A test sets <see cref="IsAvailable"/>, <see cref="AuthenticationType"/> and queues the
    /// user's answers in <see cref="Answers"/>; with none left, authentication ends as not available (not authenticated).
    /// </summary>
    public class StandInFingerprint : IFingerprint
    {
        public bool IsAvailable { get; set; }

        public AuthenticationType AuthenticationType { get; set; } = AuthenticationType.None;

        public Queue<FingerprintAuthenticationResult> Answers { get; } = new Queue<FingerprintAuthenticationResult>();

        /// <summary>
        /// The allowAlternativeAuthentication argument is ignored and the set value is returned as
        /// is, unlike Plugin.Fingerprint, which asks the device and with true also counts a device
        /// passcode.
        /// </summary>
        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            return Task.FromResult(IsAvailable);
        }

        public Task<AuthenticationType> GetAuthenticationTypeAsync()
        {
            return Task.FromResult(AuthenticationType);
        }

        /// <summary>
        /// Shows no prompt and ignores the request's title, reason and cancellation token, unlike
        /// Plugin.Fingerprint, which opens the system biometric dialog with them and can be
        /// cancelled through the token.
        /// </summary>
        public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default(CancellationToken))
        {
            lock (Answers)
            {
                if (IsAvailable && Answers.Count > 0)
                {
                    return Task.FromResult(Answers.Dequeue());
                }
            }

            return Task.FromResult(new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.NotAvailable, ErrorMessage = "No biometric sensor on this host." });
        }
    }
}

namespace Plugin.Fingerprint.Abstractions
{
    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);

        Task<AuthenticationType> GetAuthenticationTypeAsync();

        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default(CancellationToken));
    }

    public enum AuthenticationType
    {
        None,
        Fingerprint,
        Face
    }

    public enum FingerprintAuthenticationResultStatus
    {
        Unknown,
        Succeeded,
        FallbackRequested,
        Failed,
        Canceled,
        TooManyAttempts,
        UnknownError,
        NotAvailable,
        Denied
    }

    public class FingerprintAuthenticationResult
    {
        public bool Authenticated
        {
            get { return Status == FingerprintAuthenticationResultStatus.Succeeded; }
        }

        public FingerprintAuthenticationResultStatus Status { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }

        public string Reason { get; }

        public bool AllowAlternativeAuthentication { get; set; }

        public string CancelTitle { get; set; }
    }
}
