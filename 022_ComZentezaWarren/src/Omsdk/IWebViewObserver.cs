/*
 * Maps the Java WebViewObserver interface to C#, so Java code can call OnPageFinished with a
 * WebView.
 */
namespace Com.Zenteza.Warren.Omsdk {
	[global::Android.Runtime.Register ("com/zenteza/warren/omsdk/WebViewObserver", DoNotGenerateAcw=true)]
	public partial interface IWebViewObserver : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The signature (Landroid/webkit/WebView;)V must match the Java method exactly.
		/// </summary>
		[global::Android.Runtime.Register ("onPageFinished", "(Landroid/webkit/WebView;)V", "GetOnPageFinished_Landroid_webkit_WebView_Handler:Com.Zenteza.Warren.Omsdk.IWebViewObserverInvoker, lorlabex")]
		void OnPageFinished (global::Android.Webkit.WebView p0);
	}
}
