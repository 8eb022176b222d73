// Stand-in for Xamarin.Android's Android.Runtime.JNINativeWrapper: wraps a binding's n_* callback delegate for
// registration with Java. Here the delegate is used as it is (exceptions reach the caller unchanged).
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            if (dlg == null)
                throw new ArgumentNullException(nameof(dlg));
            return dlg;
        }
    }
}
