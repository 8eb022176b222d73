// Stand-in for Java's java.util.concurrent.Executor as the generated Android bindings use it: a bound type whose Java
// side is the Java host stand-in (Java.Interop.JavaHost).
using Android.Runtime;

namespace Java.Util.Concurrent
{
    [Register("java/util/concurrent/Executor", "", "")]
    public partial interface IExecutor : IJavaObject
    {
    }
}
