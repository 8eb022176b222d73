/*
 * Declares the callback through which PresentationFactory.getNativeViewPresentation hands back its
 * result. An android.util.Pair and a ZentezaException are both delivered in a single call.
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
	[Register ("com/zenteza/warren/PresentationFactory$ViewCallback", "", "Com.Zenteza.Warren.IPresentationFactoryViewCallbackInvoker")]
	public interface IPresentationFactoryViewCallback : IJavaObject {
		
		/// <summary>
		/// This method has the same JNI signature as
		/// IPresentationFactoryFullScreenCallback.OnResult. Only the Java type it is registered
		/// under, PresentationFactory$ViewCallback, differs.
		/// </summary>
		[Register ("onResult", "(Landroid/util/Pair;Lcom/zenteza/warren/error/ZentezaException;)V", "GetOnResult_Landroid_util_Pair_Lcom_zenteza_warren_error_ZentezaException_Handler:Com.Zenteza.Warren.IPresentationFactoryViewCallbackInvoker, lorlabex")]
		void OnResult (Pair p0, ZentezaException p1);
		
	}
}
