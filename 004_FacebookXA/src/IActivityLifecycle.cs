/*
 * Declares events that mirror an Android activity's lifecycle callbacks for outside listeners.
 */
using System;
using Android.Content;
using Android.OS;
using Android.App;

namespace Facebook.XA
{
    public interface IActivityLifecycle
    {
        event Action<Bundle> Created;
        event Action Stopped;
        event Action Resumed;
        event Action Paused;
        event Action Destroyed;
        /// <summary>
        /// The arguments are a request code, a result code and the returned Intent.
        /// </summary>
        event Action<int, Result, Intent> Resulted;
        event Action<Bundle> StateSaved;
    }
}
