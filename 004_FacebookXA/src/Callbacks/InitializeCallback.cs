/*
 * Adapts an optional .NET Action to the SDK's Java initialize-callback interface and runs the
 * Action when the SDK reports initialization.
 */
using System;
using Com.Facebook;

namespace Facebook.XA.Callbacks
{
    public class InitializeCallback : Java.Lang.Object,
        FacebookSdk.IInitializeCallback
    {
        readonly Action _callback;

        public InitializeCallback(Action callback = null)
        {
            _callback = callback;
        }

        public void OnInitialized()
        {
            // With a null Action, OnInitialized does nothing.
            if (_callback != null)
                _callback();
        }
    }
}
