// Stands in for Xamarin.Essentials on a host with no device: MainThread runs on the host's main
// loop through Xamarin.Forms' Device, which the host's platform services route to that loop.
// Before the host has started (plain unit tests), work runs at once on the calling thread.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !HostStarted || !Device.IsInvokeRequired;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (HostStarted)
                Device.BeginInvokeOnMainThread(action);
            else
                action();
        }

        public static Task InvokeOnMainThreadAsync(Action action) =>
            InvokeOnMainThreadAsync(() => { action(); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (IsMainThread)
            {
                try
                {
                    return Task.FromResult(func());
                }
                catch (Exception ex)
                {
                    return Task.FromException<T>(ex);
                }
            }
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            return done.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) =>
            InvokeOnMainThreadAsync(async () => { await funcTask(); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) =>
            InvokeOnMainThreadAsync<Task<T>>(funcTask).Unwrap();

        static bool HostStarted
        {
            get
            {
                try
                {
                    return Device.PlatformServices != null;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }
        }
    }
}
