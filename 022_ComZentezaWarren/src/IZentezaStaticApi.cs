/*
 * Exposes two read-only Java getters as .NET properties. One reports whether the SDK is
 * initialized, and the other returns a collection of valid placement strings.
 */
using Android.Runtime;
using Com.Zenteza.Warren;
using Com.Zenteza.Warren.Error;
using Android.Util;
using Android.OS;
using Com.Zenteza.Warren.Persistence;
using Com.Zenteza.Warren.Tasks;
using Com.Zenteza.Warren.Utility;
using Com.Zenteza.Warren.UI.View;
using Com.Zenteza.Warren.UI;
using Com.Zenteza.Warren.Analytics;
using Com.Zenteza.Warren.Network;
using GoogleGson;
using Android.Content;
using Android.Support.V4.App;
using Com.Zenteza.Warren.UI.State;
using Com.Zenteza.Warren.AdAssets;
using Android.Views;
using Com.Zenteza.Warren.Network.Converters;
using Java.Lang;
using Square.OkHttp3;
namespace Com.Zenteza.Warren {
	[Register ("com/zenteza/warren/ZentezaStaticApi", "", "Com.Zenteza.Warren.IZentezaStaticApiInvoker")]
	public interface IZentezaStaticApi : IJavaObject {
		bool IsInitialized {
			[Register ("isInitialized", "()Z", "GetIsInitializedHandler:Com.Zenteza.Warren.IZentezaStaticApiInvoker, lorlabex")]
			get;
		}
		
		global::System.Collections.Generic.ICollection<string> ValidPlacements {
			// The Java return type is a raw java.util.Collection, which the binding presents as
			// ICollection<string>. The string element type is assumed only on the .NET side.
			[Register ("getValidPlacements", "()Ljava/util/Collection;", "GetGetValidPlacementsHandler:Com.Zenteza.Warren.IZentezaStaticApiInvoker, lorlabex")]
			get;
		}
		
	}
}
