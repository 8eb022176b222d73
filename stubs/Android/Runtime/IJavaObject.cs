// Stand-in for Xamarin.Android's Android.Runtime.IJavaObject: a managed object that stands for a Java object (its JNI
// handle in the Java host stand-in).
using System;
using Java.Interop;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable, IJavaPeerable
    {
        IntPtr Handle { get; }
    }
}
