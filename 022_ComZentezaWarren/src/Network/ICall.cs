/*
 * Declares a Java network call with type parameter T that can run in two ways. Execute returns a
 * Response directly, while Enqueue delivers the outcome later to an ICallback.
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
	[Register ("com/zenteza/warren/network/Call", "", "Com.Zenteza.Warren.Network.ICallInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ICall : IJavaObject {
		
		// Returns nothing. The outcome reaches the given callback's OnResponse or OnFailure
		// instead.
		[Register ("enqueue", "(Lcom/zenteza/warren/network/Callback;)V", "GetEnqueue_Lcom_zenteza_warren_network_Callback_Handler:Com.Zenteza.Warren.Network.ICallInvoker, lorlabex")]
		void Enqueue (ICallback p0);
		
		// Returns the Response itself with T erased. The contract does not say which thread this
		// call may run on.
		[Register ("execute", "()Lcom/zenteza/warren/network/Response;", "GetExecuteHandler:Com.Zenteza.Warren.Network.ICallInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.Response Execute ();
		
	}
}
