// Stands in for what Android does at a tap on the app's icon: on a main thread of its own it
// creates MainApplication and MainActivity and takes them through OnCreate, OnStart and OnResume,
// then keeps the main loop running. Tests start the app through it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using JALBERIO.Products.Mobile.Navigator.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Navigator.Launcher
{
    public sealed class NavigatorHost
    {
        readonly Instrumentation _instrumentation = new Instrumentation();

        Thread _thread;

        Looper _looper;

        NavigatorHost()
        {
        }

        public MainApplication Application { get; private set; }

        public MainActivity Activity { get; private set; }

        public Page CurrentPage => HostScreen.CurrentPage;

        public IReadOnlyList<Page> Appeared => HostScreen.Appeared;

        public IReadOnlyList<string> Dialogs => HostScreen.Dialogs;

        public IReadOnlyList<Exception> Errors => HostScreen.Errors;

        /// <summary>
        /// Starts the app on a new main thread and completes once MainActivity has been created,
        /// started and resumed. One app per process, as on a device.
        /// </summary>
        public static Task<NavigatorHost> StartAsync() => Start(host => host.Launch());

        /// <summary>
        /// Starts only the main loop and Xamarin.Forms' platform (Forms.Init), without the app,
        /// for tests that build pages or controls themselves on the main thread.
        /// </summary>
        public static Task<NavigatorHost> StartPlatformAsync() => Start(host => Forms.Init(new Android.App.Activity(), null));

        static Task<NavigatorHost> Start(Action<NavigatorHost> launch)
        {
            var host = new NavigatorHost();
            var started = new TaskCompletionSource<NavigatorHost>(TaskCreationOptions.RunContinuationsAsynchronously);
            host._thread = new Thread(() =>
            {
                Looper.PrepareMainLooper();
                host._looper = Looper.MainLooper;
                new Handler(host._looper).Post(() =>
                {
                    try
                    {
                        launch(host);
                        started.SetResult(host);
                    }
                    catch (Exception ex)
                    {
                        HostScreen.Crash(ex);
                        started.SetException(ex);
                    }
                });
                Looper.Loop();
            })
            { Name = "main", IsBackground = true };
            host._thread.Start();
            return started.Task;
        }

        public Task RunOnMainAsync(Action action) => RunOnMainAsync(() => { action(); return true; });

        public Task<T> RunOnMainAsync<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(_looper).Post(() =>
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

        /// <summary>
        /// Waits until the condition, checked on the main thread, holds; false on timeout.
        /// </summary>
        public async Task<bool> WaitForAsync(Func<bool> condition, TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            while (!await RunOnMainAsync(condition))
            {
                if (watch.Elapsed > timeout)
                    return false;
                await Task.Delay(50);
            }
            return true;
        }

        public Task PressBackAsync() => RunOnMainAsync(() => Activity.OnBackPressed());

        /// <summary>
        /// Takes the activity to the background (the app sleeps) and ends the main loop.
        /// </summary>
        public void Stop()
        {
            RunOnMainAsync(() =>
            {
                if (Activity != null && !Activity.IsFinishing)
                {
                    _instrumentation.CallActivityOnPause(Activity);
                    _instrumentation.CallActivityOnStop(Activity);
                }
            }).Wait(TimeSpan.FromSeconds(10));
            _looper.Quit();
            _thread.Join(TimeSpan.FromSeconds(10));
        }

        void Launch()
        {
            Application = (MainApplication)_instrumentation.NewApplication(typeof(MainApplication));
            _instrumentation.CallApplicationOnCreate(Application);
            Activity = (MainActivity)_instrumentation.NewActivity(typeof(MainActivity), Application, new Intent(Intent.ActionMain));
            _instrumentation.CallActivityOnCreate(Activity, null);
            _instrumentation.CallActivityOnStart(Activity);
            _instrumentation.CallActivityOnResume(Activity);
        }
    }
}
