// Stand-in for Java's java.lang.Iterable as the generated Android bindings use it: a bound type whose Java side is
// the Java host stand-in (Java.Interop.JavaHost).
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Iterable", "", "")]
    public partial interface IIterable : IJavaObject
    {
    }
}
