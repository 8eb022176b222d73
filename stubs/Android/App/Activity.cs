// Stand-in for Android.App.Application and Activity: the lifecycle methods the host drives, with Android's
// dispatch of activity callbacks to the application's registered IActivityLifecycleCallbacks.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    public partial class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        /// <summary>The running application, as Android's Application.Context gives it.</summary>
        public static Context Context { get; private set; }

        protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            Handle = javaReference;
            Context = this;
        }

        public virtual void OnCreate() { }

        public virtual void OnLowMemory() { }

        public virtual void OnTerminate() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in _callbacks.ToArray())
                call(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public partial class ContextWrapper : Context
    {
    }

    public partial class Activity : ContextWrapper
    {
        public virtual Application Application { get; internal set; }
        public virtual Intent Intent { get; set; }
        public virtual ComponentName ComponentName => new ComponentName(PackageName, GetType().FullName);
        /// <summary>
        /// Always null in this stub, unlike Android, which gives the component of the activity that
        /// started this one for a result.
        /// </summary>
        public virtual ComponentName CallingActivity => null;
        public virtual Android.Views.IWindowManager WindowManager { get; } = new Android.Views.WindowManager();
        public bool IsFinishing { get; private set; }

        /// <summary>
        /// Always posts to the main looper, even when called on the main thread, unlike Android,
        /// which runs the action at once when already on the UI thread.
        /// </summary>
        public virtual void RunOnUiThread(Action action) => Looper.MainLooper.Post(action);

        /// <summary>
        /// Only marks the activity as finishing, unlike Android, where the system then pauses,
        /// stops and destroys it; here AndroidHost.Leave does that.
        /// </summary>
        public virtual void Finish() => IsFinishing = true;

        protected virtual void OnCreate(Bundle savedInstanceState) => Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnStart() => Application?.Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnResume() => Application?.Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPause() => Application?.Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Application?.Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnDestroy() => Application?.Dispatch(c => c.OnActivityDestroyed(this));
        protected virtual void OnSaveInstanceState(Bundle outState) => Application?.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();

        // What Android's ActivityThread calls.
        internal void PerformCreate(Bundle state) => OnCreate(state);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        internal void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
