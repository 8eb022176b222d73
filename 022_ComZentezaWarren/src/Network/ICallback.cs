/*
 * Declares the Java callback that receives the outcome of an enqueued ICall. OnResponse gets a
 * Response and OnFailure gets a Java Throwable, and each also receives the ICall it belongs to.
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
namespace Com.Zenteza.Warren.Network {
	[Register ("com/zenteza/warren/network/Callback", "", "Com.Zenteza.Warren.Network.ICallbackInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ICallback : IJavaObject {
		
		// The failure arrives as a Java.Lang.Throwable argument, not a thrown .NET exception.
		// Because the ICall is passed too, one callback instance can tell several calls apart.
		[Register ("onFailure", "(Lcom/zenteza/warren/network/Call;Ljava/lang/Throwable;)V", "GetOnFailure_Lcom_zenteza_warren_network_Call_Ljava_lang_Throwable_Handler:Com.Zenteza.Warren.Network.ICallbackInvoker, lorlabex")]
		void OnFailure (global::Com.Zenteza.Warren.Network.ICall p0, global::Java.Lang.Throwable p1);
		
		// Receives the call and its Response. T is erased, so the type of the response body is not
		// checked here.
		[Register ("onResponse", "(Lcom/zenteza/warren/network/Call;Lcom/zenteza/warren/network/Response;)V", "GetOnResponse_Lcom_zenteza_warren_network_Call_Lcom_zenteza_warren_network_Response_Handler:Com.Zenteza.Warren.Network.ICallbackInvoker, lorlabex")]
		void OnResponse (global::Com.Zenteza.Warren.Network.ICall p0, global::Com.Zenteza.Warren.Network.Response p1);
		
	}
}
