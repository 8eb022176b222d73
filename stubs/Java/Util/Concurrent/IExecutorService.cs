// Stand-in for Java's java.util.concurrent.ExecutorService as the generated Android bindings use it: a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using Android.Runtime;

namespace Java.Util.Concurrent
{
    [Register("java/util/concurrent/ExecutorService", "", "")]
    public partial interface IExecutorService : IExecutor
    {
    }
}
