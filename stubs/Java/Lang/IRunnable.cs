// Stand-in for Java's java.lang.Runnable (Java.Lang.IRunnable) as the generated bindings use it.
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Runnable", "", "")]
    public partial interface IRunnable : IJavaObject
    {
        [Register("run", "()V", "")]
        void Run();
    }
}
