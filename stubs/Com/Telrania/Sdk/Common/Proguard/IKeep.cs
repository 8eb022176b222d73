// Stand-in for the mediation SDK's marker interface for classes kept by the shrinker (Java
// com.telrania.sdk.common.proguard.Keep): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using Android.Runtime;

namespace Com.Telrania.Sdk.Common.Proguard
{
    [Register("com/telrania/sdk/common/proguard/Keep", "", "")]
    public partial interface IKeep : IJavaObject
    {
    }
}
