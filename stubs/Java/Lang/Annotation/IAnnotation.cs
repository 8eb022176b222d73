// Stand-in for Java's java.lang.annotation.Annotation (Java.Lang.Annotation.IAnnotation) as the generated bindings use
// it: the members every bound annotation interface's invoker implements.
using Android.Runtime;

namespace Java.Lang.Annotation
{
    [Register("java/lang/annotation/Annotation", "", "")]
    public partial interface IAnnotation : IJavaObject
    {
        [Register("annotationType", "()Ljava/lang/Class;", "")]
        Java.Lang.Class AnnotationType();

        [Register("equals", "(Ljava/lang/Object;)Z", "")]
        bool Equals(Java.Lang.Object obj);

        [Register("hashCode", "()I", "")]
        int GetHashCode();

        [Register("toString", "()Ljava/lang/String;", "")]
        string ToString();
    }
}
