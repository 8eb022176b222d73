// Stand-in for the mediation SDK's marker interface for classes whose methods are kept by the shrinker (Java
// com.telrania.sdk.common.proguard.KeepMethods): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using Android.Runtime;

namespace Com.Telrania.Sdk.Common.Proguard
{
    [Register("com/telrania/sdk/common/proguard/KeepMethods", "", "")]
    public partial interface IKeepMethods : IJavaObject
    {
    }
}
