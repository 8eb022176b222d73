// Stand-in for Java's java.io.Serializable as the generated Android bindings use it: a bound type whose Java side is
// the Java host stand-in (Java.Interop.JavaHost).
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/Serializable", "", "")]
    public partial interface ISerializable : IJavaObject
    {
    }
}
