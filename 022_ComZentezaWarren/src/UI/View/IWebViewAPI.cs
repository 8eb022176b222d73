using System;
using Android.Runtime;
using Android.Webkit;

namespace Com.Zenteza.Warren.UI.View {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.view']/interface[@name='WebViewAPI']"
	[Register ("com/zenteza/warren/ui/view/WebViewAPI", DoNotGenerateAcw=true)]
	public partial interface IWebViewAPI : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The "(Z)V" signature means the single argument crosses as a Java boolean and nothing is
		/// returned, so any result has to come back through another callback.
		/// </summary>
		[Register ("notifyPropertiesChange", "(Z)V", "GetNotifyPropertiesChange_ZHandler:Com.Zenteza.Warren.UI.View.IWebViewAPIInvoker, lorlabex")]
		void NotifyPropertiesChange (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/interface[@name='WebViewAPI']/method[@name='setAdVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler:Com.Zenteza.Warren.UI.View.IWebViewAPIInvoker, lorlabex")]
		void SetAdVisibility (bool p0);

		/// <summary>
		/// The signature fixes the argument order as one boolean followed by four strings; swapping
		/// any of the string arguments still compiles and binds, so the order has to be checked
		/// against the Java method by hand.
		/// </summary>
		[Register ("setConsentStatus", "(ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.View.IWebViewAPIInvoker, lorlabex")]
		void SetConsentStatus (bool p0, string p1, string p2, string p3, string p4);

		/// <summary>
		/// The nested Java type WebViewAPI$WebClientErrorHandler appears with a dollar sign in the
		/// JNI signature; the managed interface IWebViewAPIWebClientErrorHandler flattens that
		/// name, and the two must refer to the same type.
		/// </summary>
		[Register ("setErrorHandler", "(Lcom/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler;)V", "GetSetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_Handler:Com.Zenteza.Warren.UI.View.IWebViewAPIInvoker, lorlabex")]
		void SetErrorHandler (global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler p0);

		/// <summary>
		/// The MRAID delegate passed here receives commands from the JavaScript bridge through
		/// ProcessCommand, so that handler runs whenever the ad page sends a command.
		/// </summary>
		[Register ("setMRAIDDelegate", "(Lcom/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate;)V", "GetSetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_Handler:Com.Zenteza.Warren.UI.View.IWebViewAPIInvoker, lorlabex")]
		void SetMRAIDDelegate (global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate p0);

		/// <summary>
		/// Takes the observer declared in the omsdk namespace, whose OnPageFinished is the only
		/// callback the interface defines.
		/// </summary>
		[Register ("setWebViewObserver", "(Lcom/zenteza/warren/omsdk/WebViewObserver;)V", "GetSetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_Handler:Com.Zenteza.Warren.UI.View.IWebViewAPIInvoker, lorlabex")]
		void SetWebViewObserver (global::Com.Zenteza.Warren.Omsdk.IWebViewObserver p0);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.view']/interface[@name='WebViewAPI.MRAIDDelegate']"
	[Register ("com/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate", DoNotGenerateAcw=true)]
	public partial interface IWebViewAPIMRAIDDelegate : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// <para>Method used to process the commands from the javascript bridge
		/// Depending on the url from the mraid request different important ad operations will be made</para>
		/// </summary>
		/// <param name="command">the name of the command</param>
		/// <param name="args">the discussed arguments</param>
		/// <returns>true if the message was processes</returns>
		/// <remarks>
		///   <para>Method used to process the commands from the javascript bridge
		///  Depending on the url from the mraid request different important ad operations will be made</para>
		/// </remarks>
		[Register ("processCommand", "(Ljava/lang/String;Lcom/google/gson/JsonObject;)Z", "GetProcessCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegateInvoker, lorlabex")]
		bool ProcessCommand (string p0, global::GoogleGson.JsonObject p1);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.view']/interface[@name='WebViewAPI.WebClientErrorHandler']"
	[Register ("com/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler", DoNotGenerateAcw=true)]
	public partial interface IWebViewAPIWebClientErrorHandler : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/interface[@name='WebViewAPI.WebClientErrorHandler']/method[@name='onReceivedError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onReceivedError", "(Ljava/lang/String;)V", "GetOnReceivedError_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandlerInvoker, lorlabex")]
		void OnReceivedError (string p0);

		/// <summary>
		/// Returns a Java boolean, so the handler has to give an explicit answer for the lost
		/// rendering process rather than leaving the result unset.
		/// </summary>
		[Register ("onWebRenderingProcessGone", "(Landroid/webkit/WebView;Z)Z", "GetOnWebRenderingProcessGone_Landroid_webkit_WebView_ZHandler:Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandlerInvoker, lorlabex")]
		bool OnWebRenderingProcessGone (global::Android.Webkit.WebView p0, bool p1);
	}
}
