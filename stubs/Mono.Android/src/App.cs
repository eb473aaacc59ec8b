// Stands in for the Android API (Mono.Android) on a host with no device: activities, the
// application and its lifecycle callbacks, the manifest attributes, and the Instrumentation
// through which the host (stubs/Launcher) drives them as Android's ActivityThread would.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    /// <summary>
    /// These attributes are plain data here: Xamarin.Android's build writes them into
    /// AndroidManifest.xml, but this stub produces no manifest from them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public bool Exported { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string DataScheme { get; set; }

        public string DataHost { get; set; }

        public string DataPathPrefix { get; set; }

        public bool AutoVerify { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Value { get; set; }
    }

    public class Application : Context
    {
        readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityDestroyed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityStarted(Activity activity);

            void OnActivityStopped(Activity activity);
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in _callbacks.ToArray())
                call(callback);
        }
    }

    public class Activity : Context
    {
        public Application Application { get; internal set; }

        public Intent Intent { get; set; }

        public Android.Views.Window Window { get; } = new Android.Views.Window();

        public bool IsFinishing { get; private set; }

        public override Context ApplicationContext => Application;

        /// <summary>
        /// As on Android, the base lifecycle methods notify the application's registered callbacks.
        /// Unlike Android, which throws SuperNotCalledException, a subclass that skips the base
        /// call raises no error here, and the callbacks are simply never told.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) => Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application?.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnResume() => Application?.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application?.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application?.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application?.Dispatch(c => c.OnActivityDestroyed(this));

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        /// <summary>
        /// With nothing left to go back to, the activity finishes, as on a device.
        /// </summary>
        public virtual void OnBackPressed() => Finish();

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
        }

        /// <summary>
        /// The user allows every permission asked for; the answer comes back on the main loop.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = Array.ConvertAll(permissions, p => Android.Content.PM.Permission.Granted);
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }

        /// <summary>
        /// In the stub, pause, stop and destroy run at once inside this call. On Android, finish
        /// only asks the system to close the activity, and those callbacks arrive later through the
        /// main loop.
        /// </summary>
        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Console.WriteLine("[host] " + GetType().Name + " finishes");
            OnPause();
            OnStop();
            OnDestroy();
        }

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);

        internal void PerformStart() => OnStart();

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformStop() => OnStop();
    }

    /// <summary>
    /// What Android's ActivityThread does to start an application and its activities; the host
    /// calls it on the main loop.
    /// </summary>
    public class Instrumentation
    {
        public Application NewApplication(Type applicationType)
        {
            // As on Android, the app's process has its files folder as HOME, so the user's folders
            // (documents, where the app keeps its database) lie inside the app's data.
            var files = Xamarin.Essentials.FileSystem.AppDataDirectory;
            Environment.SetEnvironmentVariable("NAVIGATOR_DATA_DIR", System.IO.Path.GetDirectoryName(files));
            Environment.SetEnvironmentVariable("HOME", files);
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(files, "Documents"));
            return (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
        }

        public Activity NewActivity(Type activityType, Application application, Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(activityType);
            activity.Application = application;
            activity.Intent = intent;
            return activity;
        }

        public void CallApplicationOnCreate(Application application) => application.OnCreate();

        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);

        public void CallActivityOnStart(Activity activity) => activity.PerformStart();

        public void CallActivityOnResume(Activity activity) => activity.PerformResume();

        public void CallActivityOnPause(Activity activity) => activity.PerformPause();

        public void CallActivityOnStop(Activity activity) => activity.PerformStop();
    }
}
