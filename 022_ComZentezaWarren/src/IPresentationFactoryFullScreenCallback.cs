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
	[Register ("com/zenteza/warren/PresentationFactory$FullScreenCallback", "", "Com.Zenteza.Warren.IPresentationFactoryFullScreenCallbackInvoker")]
	public interface IPresentationFactoryFullScreenCallback : IJavaObject {
		
		/// <summary>
		/// The result arrives as an untyped android.util.Pair together with a ZentezaException. The
		/// Pair's element types are not stated here, so its members come out as Java objects that
		/// must be cast.
		/// </summary>
		[Register ("onResult", "(Landroid/util/Pair;Lcom/zenteza/warren/error/ZentezaException;)V", "GetOnResult_Landroid_util_Pair_Lcom_zenteza_warren_error_ZentezaException_Handler:Com.Zenteza.Warren.IPresentationFactoryFullScreenCallbackInvoker, lorlabex")]
		void OnResult (Pair p0, ZentezaException p1);
		
	}
}
