// Stand-in for the ad SDK's MRAID command handler (Java com.zenteza.warren.ui.JavascriptBridge$MraidHandler), under the
// name 022's AdContract presenter gives it (global::JavascriptBridge.IMraidHandler).
using Android.Runtime;

namespace JavascriptBridge
{
    [Register("com/zenteza/warren/ui/JavascriptBridge$MraidHandler", "", "")]
    public partial interface IMraidHandler : IJavaObject
    {
    }
}
