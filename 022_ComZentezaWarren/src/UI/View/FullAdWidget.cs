/*
 * Exposes a Java Android view, a RelativeLayout with a VideoView field and methods for video
 * playback, web content, a close button, mute and progress, to C# code. Each managed member
 * forwards to the Java method of the same name through JNI, using a name-plus-signature string
 * resolved by the shared static peer-members object. Each Java method also has a cached static
 * handler, so a managed subclass that overrides a member can be called back from Java. The
 * ItemClick event turns the Java item-click listener into a .NET event through a managed
 * implementor class. Invoker classes wrap Java objects that implement the listener or ViewEvent
 * interfaces but have no managed class. An instance must be built with a Context and Window, or
 * wrapped from an existing handle, before any member is used, because every call goes through its
 * Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.UI.View {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']"
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/FullAdWidget", DoNotGenerateAcw=true)]
	public class FullAdWidget : global::Android.Widget.RelativeLayout {

		/// <summary>
		/// One peer-members object for this Java class, shared by every instance. It resolves and
		/// caches the JNI field and method IDs from the name-plus-signature strings used below, so
		/// each string must match the Java declaration exactly or the lookup fails when the member
		/// is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/FullAdWidget", typeof (FullAdWidget));

		/// <summary>
		/// Reads and writes the Java instance field videoView directly rather than through a Java
		/// getter, so no Java-side logic runs on access. The field key is the field name, a dot,
		/// then its JNI type descriptor.
		/// </summary>
		[global::Android.Runtime.Register ("videoView")]
		public global::Android.Widget.VideoView VideoView {
			get {
				// GetObjectValue yields a local reference. TransferLocalRef hands that reference
				// to GetObject, which releases it, and the caller gets the existing managed peer
				// for that Java object or a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.VideoView> (_members.InstanceFields.GetObjectValue ("videoView.Landroid/widget/VideoView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The local handle only needs to live through SetValue, because once assigned the
				// Java field holds its own reference. It is deleted in finally, also when SetValue
				// throws, so repeated sets do not fill the JNI local reference table.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("videoView.Landroid/widget/VideoView;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Hides the inherited class_ref, so code asking this type for its Java class gets the
		/// handle of the widget's own Java class instead of RelativeLayout's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base object machinery at this class's cached IDs, so inherited helpers
		/// resolve members against the widget's Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The runtime uses this together with ThresholdType to tell whether an instance is exactly
		/// this bound type or a managed subclass. That answer decides how calls into the Java
		/// methods are dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The managed type registered for the Java class, here FullAdWidget itself, compared
		/// against the instance's actual type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one handed over from Java. No Java
		/// constructor runs, and transfer says whether the wrapper takes over the given JNI
		/// reference.
		/// </summary>
		protected FullAdWidget (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/constructor[@name='FullAdWidget' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.view.Window']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/view/Window;)V", "")]
		public unsafe FullAdWidget (global::Android.Content.Context context, global::Android.Views.Window window)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side created the object first and is now
			// building its managed peer through this constructor. Returning early then avoids
			// creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The two arguments live on the stack only for this call. A null context or window
				// becomes a zero handle, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((window == null) ? IntPtr.Zero : ((global::Java.Lang.Object) window).Handle);
				// StartCreateInstance allocates the Java object for GetType(), so a managed
				// subclass gets its own Java class rather than the base one. SetHandle attaches
				// the local reference before FinishCreateInstance runs the Java constructor, so
				// this managed object is already linked if that constructor calls overridden
				// methods back into it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/view/Window;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/view/Window;)V", this, __args);
			} finally {
				// The argument block holds only raw handles, so both managed wrappers are kept
				// reachable until the Java constructor returns. Otherwise a collection during the
				// call could release the references Java is reading.
				GC.KeepAlive (context);
				GC.KeepAlive (window);
			}
		}

		/// <summary>
		/// Handler delegate for Java-to-managed calls of getCurrentVideoPosition. The Register
		/// attribute on the property names GetGetCurrentVideoPositionHandler, which the runtime
		/// asks for when a managed subclass overrides the member. The delegate is built on first
		/// request and kept in this static field so it stays rooted while native code holds it.
		/// Every cb_ field and Get…Handler method below follows the same pattern.
		/// </summary>
		static Delegate cb_getCurrentVideoPosition;

		static Delegate GetGetCurrentVideoPositionHandler ()
		{
			if (cb_getCurrentVideoPosition == null)
				cb_getCurrentVideoPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrentVideoPosition);
			return cb_getCurrentVideoPosition;
		}

		/// <summary>
		/// Java calls this with the JNI environment and the receiver's handle. DoNotTransfer is
		/// used because that reference belongs to the Java caller for the duration of the call. The
		/// managed virtual property is read, so an override supplies the int returned to Java.
		/// </summary>
		static int n_GetCurrentVideoPosition (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CurrentVideoPosition;
		}

		public virtual unsafe int CurrentVideoPosition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='getCurrentVideoPosition' and count(parameter)=0]"
			[Register ("getCurrentVideoPosition", "()I", "GetGetCurrentVideoPositionHandler")]
			get {
				// The key is the Java method name, a dot, and its JNI signature: "()I" means no
				// parameters and an int result.
				const string __id = "getCurrentVideoPosition.()I";
				// Dispatched virtually on the Java side, so an override in a Java subclass runs.
				// Null is passed as the argument pointer because there are no parameters.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_hasWebView;

		static Delegate GetHasWebViewHandler ()
		{
			if (cb_hasWebView == null)
				cb_hasWebView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasWebView);
			return cb_hasWebView;
		}

		static bool n_HasWebView (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed property value to Java, where a managed override decides the
			// answer.
			return Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).HasWebView;
		}

		public virtual unsafe bool HasWebView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='hasWebView' and count(parameter)=0]"
			[Register ("hasWebView", "()Z", "GetHasWebViewHandler")]
			get {
				// "()Z" is a method with no parameters that returns a Java boolean, marshalled as
				// a C# bool.
				const string __id = "hasWebView.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_isVideoPlaying;

		static Delegate GetIsVideoPlayingHandler ()
		{
			if (cb_isVideoPlaying == null)
				cb_isVideoPlaying = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVideoPlaying);
			return cb_isVideoPlaying;
		}

		static bool n_IsVideoPlaying (IntPtr jnienv, IntPtr native__this)
		{
			// Same path as the hasWebView entry point: find the managed peer without taking the
			// reference, then read the virtual property.
			return Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsVideoPlaying;
		}

		public virtual unsafe bool IsVideoPlaying {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='isVideoPlaying' and count(parameter)=0]"
			[Register ("isVideoPlaying", "()Z", "GetIsVideoPlayingHandler")]
			get {
				const string __id = "isVideoPlaying.()Z";
				// Reads the playing state from Java on every access, so the value is never cached
				// on the managed side.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_getUrl;

		static Delegate GetGetUrlHandler ()
		{
			if (cb_getUrl == null)
				cb_getUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUrl);
			return cb_getUrl;
		}

		static IntPtr n_GetUrl (IntPtr jnienv, IntPtr native__this)
		{
			// Converts the managed string into a new Java string and returns that local reference
			// to the calling Java code, which owns it from then on.
			return JNIEnv.NewString (Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Url);
		}

		public virtual unsafe string Url {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='getUrl' and count(parameter)=0]"
			[Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
			get {
				const string __id = "getUrl.()Ljava/lang/String;";
				// The Java string arrives as a local reference. GetString copies it into a managed
				// string and, because of TransferLocalRef, frees the reference afterwards.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVideoDuration;

		static Delegate GetGetVideoDurationHandler ()
		{
			if (cb_getVideoDuration == null)
				cb_getVideoDuration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetVideoDuration);
			return cb_getVideoDuration;
		}

		static int n_GetVideoDuration (IntPtr jnienv, IntPtr native__this)
		{
			// Hands the managed VideoDuration value back to Java as a plain int.
			return Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).VideoDuration;
		}

		public virtual unsafe int VideoDuration {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='getVideoDuration' and count(parameter)=0]"
			[Register ("getVideoDuration", "()I", "GetGetVideoDurationHandler")]
			get {
				const string __id = "getVideoDuration.()I";
				// The result is whatever int the Java getter returns, with no range check on this
				// side.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_destroyWebView_J;
#pragma warning disable 0169
		static Delegate GetDestroyWebView_JHandler ()
		{
			if (cb_destroyWebView_J == null)
				cb_destroyWebView_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_DestroyWebView_J);
			return cb_destroyWebView_J;
		}

		/// <summary>
		/// The Java long arrives already converted to a C# long and is passed unchanged to the
		/// managed virtual method.
		/// </summary>
		static void n_DestroyWebView_J (IntPtr jnienv, IntPtr native__this, long webViewDestroyDelay)
		{
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DestroyWebView (webViewDestroyDelay);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='destroyWebView' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("destroyWebView", "(J)V", "GetDestroyWebView_JHandler")]
		public virtual unsafe void DestroyWebView (long webViewDestroyDelay)
		{
			// "(J)V" takes one Java long and returns nothing, which matches the C# long parameter.
			const string __id = "destroyWebView.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// webViewDestroyDelay is stored in the one-slot argument block exactly as given, with
			// no unit conversion or range check on this side.
			__args [0] = new JniArgumentValue (webViewDestroyDelay);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_linkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_;
#pragma warning disable 0169
		static Delegate GetLinkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_Handler ()
		{
			if (cb_linkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_ == null)
				cb_linkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_LinkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_);
			return cb_linkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_;
		}

		/// <summary>
		/// Three handles arrive from Java: the receiver, the client and the bridge. Each is wrapped
		/// without taking ownership, and a zero handle for either argument becomes null.
		/// </summary>
		static void n_LinkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_ (IntPtr jnienv, IntPtr native__this, IntPtr native_webViewClient, IntPtr native_javascriptBridge)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Webkit.WebViewClient webViewClient = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebViewClient> (native_webViewClient, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.JavascriptBridge javascriptBridge = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.JavascriptBridge> (native_javascriptBridge, JniHandleOwnership.DoNotTransfer);
			__this.LinkWebView (webViewClient, javascriptBridge);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='linkWebView' and count(parameter)=2 and parameter[1][@type='android.webkit.WebViewClient'] and parameter[2][@type='com.zenteza.warren.ui.JavascriptBridge']]"
		[Register ("linkWebView", "(Landroid/webkit/WebViewClient;Lcom/zenteza/warren/ui/JavascriptBridge;)V", "GetLinkWebView_Landroid_webkit_WebViewClient_Lcom_zenteza_warren_ui_JavascriptBridge_Handler")]
		public virtual unsafe void LinkWebView (global::Android.Webkit.WebViewClient webViewClient, global::Com.Zenteza.Warren.UI.JavascriptBridge javascriptBridge)
		{
			const string __id = "linkWebView.(Landroid/webkit/WebViewClient;Lcom/zenteza/warren/ui/JavascriptBridge;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both arguments may be null and are then sent as zero handles, which Java
				// receives as null.
				__args [0] = new JniArgumentValue ((webViewClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) webViewClient).Handle);
				__args [1] = new JniArgumentValue ((javascriptBridge == null) ? IntPtr.Zero : ((global::Java.Lang.Object) javascriptBridge).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the client and bridge wrappers until the Java call has returned, because
				// only their raw handles sit in the argument block.
				GC.KeepAlive (webViewClient);
				GC.KeepAlive (javascriptBridge);
			}
		}

		static Delegate cb_pausePlayback;
#pragma warning disable 0169
		static Delegate GetPausePlaybackHandler ()
		{
			if (cb_pausePlayback == null)
				cb_pausePlayback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PausePlayback);
			return cb_pausePlayback;
		}

		static void n_PausePlayback (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed virtual method with no arguments.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PausePlayback ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='pausePlayback' and count(parameter)=0]"
		[Register ("pausePlayback", "()V", "GetPausePlaybackHandler")]
		public virtual unsafe void PausePlayback ()
		{
			const string __id = "pausePlayback.()V";
			// No parameters, so the argument pointer is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_pauseWeb;
#pragma warning disable 0169
		static Delegate GetPauseWebHandler ()
		{
			if (cb_pauseWeb == null)
				cb_pauseWeb = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PauseWeb);
			return cb_pauseWeb;
		}

		static void n_PauseWeb (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PauseWeb ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='pauseWeb' and count(parameter)=0]"
		[Register ("pauseWeb", "()V", "GetPauseWebHandler")]
		public virtual unsafe void PauseWeb ()
		{
			const string __id = "pauseWeb.()V";
			// Forwarded like pausePlayback: a virtual Java call with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_playVideo_Landroid_net_Uri_I;
#pragma warning disable 0169
		static Delegate GetPlayVideo_Landroid_net_Uri_IHandler ()
		{
			if (cb_playVideo_Landroid_net_Uri_I == null)
				cb_playVideo_Landroid_net_Uri_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_PlayVideo_Landroid_net_Uri_I);
			return cb_playVideo_Landroid_net_Uri_I;
		}

		static void n_PlayVideo_Landroid_net_Uri_I (IntPtr jnienv, IntPtr native__this, IntPtr native_uri, int videoPosition)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Uri handle is wrapped without taking ownership. The int position needs no
			// conversion.
			global::Android.Net.Uri uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer);
			__this.PlayVideo (uri, videoPosition);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='playVideo' and count(parameter)=2 and parameter[1][@type='android.net.Uri'] and parameter[2][@type='int']]"
		[Register ("playVideo", "(Landroid/net/Uri;I)V", "GetPlayVideo_Landroid_net_Uri_IHandler")]
		public virtual unsafe void PlayVideo (global::Android.Net.Uri uri, int videoPosition)
		{
			const string __id = "playVideo.(Landroid/net/Uri;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				// videoPosition is sent as a plain Java int. The Uri is the only reference
				// argument, so it is the only one needing KeepAlive below.
				__args [1] = new JniArgumentValue (videoPosition);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (uri);
			}
		}

		static Delegate cb_release_J;
#pragma warning disable 0169
		static Delegate GetRelease_JHandler ()
		{
			if (cb_release_J == null)
				cb_release_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_Release_J);
			return cb_release_J;
		}

		static void n_Release_J (IntPtr jnienv, IntPtr native__this, long webViewDestroyDelay)
		{
			// Calls the managed virtual method with the long parameter unchanged.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Release (webViewDestroyDelay);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='release' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("release", "(J)V", "GetRelease_JHandler")]
		public virtual unsafe void Release (long webViewDestroyDelay)
		{
			const string __id = "release.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Forwarded unchanged as a Java long, using the same argument layout as
			// DestroyWebView.
			__args [0] = new JniArgumentValue (webViewDestroyDelay);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_resumeWeb;
#pragma warning disable 0169
		static Delegate GetResumeWebHandler ()
		{
			if (cb_resumeWeb == null)
				cb_resumeWeb = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResumeWeb);
			return cb_resumeWeb;
		}

		static void n_ResumeWeb (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed virtual method with no arguments.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ResumeWeb ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='resumeWeb' and count(parameter)=0]"
		[Register ("resumeWeb", "()V", "GetResumeWebHandler")]
		public virtual unsafe void ResumeWeb ()
		{
			const string __id = "resumeWeb.()V";
			// Virtual Java call with no arguments or result.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setCtaEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCtaEnabled_ZHandler ()
		{
			if (cb_setCtaEnabled_Z == null)
				cb_setCtaEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCtaEnabled_Z);
			return cb_setCtaEnabled_Z;
		}

		static void n_SetCtaEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isCtaIconEnabled)
		{
			// The Java boolean arrives as a C# bool and is passed on as is.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCtaEnabled (isCtaIconEnabled);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setCtaEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setCtaEnabled", "(Z)V", "GetSetCtaEnabled_ZHandler")]
		public virtual unsafe void SetCtaEnabled (bool isCtaIconEnabled)
		{
			const string __id = "setCtaEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// "Z" in the signature means one Java boolean, stored here from the C# bool.
			__args [0] = new JniArgumentValue (isCtaIconEnabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setImmersiveMode;
#pragma warning disable 0169
		static Delegate GetSetImmersiveModeHandler ()
		{
			if (cb_setImmersiveMode == null)
				cb_setImmersiveMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetImmersiveMode);
			return cb_setImmersiveMode;
		}

		static void n_SetImmersiveMode (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed virtual method with no arguments.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetImmersiveMode ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setImmersiveMode' and count(parameter)=0]"
		[Register ("setImmersiveMode", "()V", "GetSetImmersiveModeHandler")]
		public virtual unsafe void SetImmersiveMode ()
		{
			const string __id = "setImmersiveMode.()V";
			// Virtual Java call with no arguments or result.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setMuted_Z;
#pragma warning disable 0169
		static Delegate GetSetMuted_ZHandler ()
		{
			if (cb_setMuted_Z == null)
				cb_setMuted_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMuted_Z);
			return cb_setMuted_Z;
		}

		static void n_SetMuted_Z (IntPtr jnienv, IntPtr native__this, bool muted)
		{
			// Passes the muted flag to the managed virtual method unchanged.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetMuted (muted);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setMuted' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setMuted", "(Z)V", "GetSetMuted_ZHandler")]
		public virtual unsafe void SetMuted (bool muted)
		{
			const string __id = "setMuted.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (muted);
			// The flag is sent as a Java boolean. Which way round it works is decided by the Java
			// method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_;
#pragma warning disable 0169
		static Delegate GetSetOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_Handler ()
		{
			if (cb_setOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_ == null)
				cb_setOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_);
			return cb_setOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_;
		}

		static void n_SetOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_completionListener)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java listener handle is wrapped as the MediaPlayer interface without taking
			// ownership, so a Java-created listener gets an invoker wrapper.
			global::Android.Media.MediaPlayer.IOnCompletionListener completionListener = global::Java.Lang.Object.GetObject<global::Android.Media.MediaPlayer.IOnCompletionListener> (native_completionListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnCompletionListener (completionListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setOnCompletionListener' and count(parameter)=1 and parameter[1][@type='android.media.MediaPlayer.OnCompletionListener']]"
		[Register ("setOnCompletionListener", "(Landroid/media/MediaPlayer$OnCompletionListener;)V", "GetSetOnCompletionListener_Landroid_media_MediaPlayer_OnCompletionListener_Handler")]
		public virtual unsafe void SetOnCompletionListener (global::Android.Media.MediaPlayer.IOnCompletionListener completionListener)
		{
			const string __id = "setOnCompletionListener.(Landroid/media/MediaPlayer$OnCompletionListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object is needed to reach Handle. An implementation that
				// does not derive from Java.Lang.Object throws InvalidCastException here before
				// any Java call is made. Null clears nothing by itself: a zero handle is simply
				// sent as Java null.
				__args [0] = new JniArgumentValue ((completionListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completionListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until the Java call has taken the handle.
				GC.KeepAlive (completionListener);
			}
		}

		static Delegate cb_setOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_;
#pragma warning disable 0169
		static Delegate GetSetOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_Handler ()
		{
			if (cb_setOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_ == null)
				cb_setOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_);
			return cb_setOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_;
		}

		static void n_SetOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorListener)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same wrapping as the completion listener, using the error listener interface.
			global::Android.Media.MediaPlayer.IOnErrorListener errorListener = global::Java.Lang.Object.GetObject<global::Android.Media.MediaPlayer.IOnErrorListener> (native_errorListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnErrorListener (errorListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setOnErrorListener' and count(parameter)=1 and parameter[1][@type='android.media.MediaPlayer.OnErrorListener']]"
		[Register ("setOnErrorListener", "(Landroid/media/MediaPlayer$OnErrorListener;)V", "GetSetOnErrorListener_Landroid_media_MediaPlayer_OnErrorListener_Handler")]
		public virtual unsafe void SetOnErrorListener (global::Android.Media.MediaPlayer.IOnErrorListener errorListener)
		{
			const string __id = "setOnErrorListener.(Landroid/media/MediaPlayer$OnErrorListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As with the completion listener, a non-null implementation must derive from
				// Java.Lang.Object for this cast to succeed.
				__args [0] = new JniArgumentValue ((errorListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (errorListener);
			}
		}

		static Delegate cb_setOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_Handler ()
		{
			if (cb_setOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_ == null)
				cb_setOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_);
			return cb_setOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_;
		}

		static void n_SetOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_proxyClickListener)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener proxyClickListener = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener> (native_proxyClickListener, JniHandleOwnership.DoNotTransfer);
			// The listener may be the managed implementor behind ItemClick or a wrapper around a
			// Java-created listener.
			__this.SetOnItemClickListener (proxyClickListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setOnItemClickListener' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ui.view.FullAdWidget.OnItemClickListener']]"
		[Register ("setOnItemClickListener", "(Lcom/zenteza/warren/ui/view/FullAdWidget$OnItemClickListener;)V", "GetSetOnItemClickListener_Lcom_zenteza_warren_ui_view_FullAdWidget_OnItemClickListener_Handler")]
		public virtual unsafe void SetOnItemClickListener (global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener proxyClickListener)
		{
			const string __id = "setOnItemClickListener.(Lcom/zenteza/warren/ui/view/FullAdWidget$OnItemClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sets the Java listener directly. ItemClick also goes through this method, and
				// removing its last handler passes null here, so mixing direct calls with the
				// event affects one and the same Java listener.
				__args [0] = new JniArgumentValue ((proxyClickListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxyClickListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (proxyClickListener);
			}
		}

		static Delegate cb_setOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_;
#pragma warning disable 0169
		static Delegate GetSetOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_Handler ()
		{
			if (cb_setOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_ == null)
				cb_setOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_);
			return cb_setOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_;
		}

		static void n_SetOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_preapredListener)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The parameter keeps its name preapredListener. It is wrapped the same way as the
			// other listeners.
			global::Android.Media.MediaPlayer.IOnPreparedListener preapredListener = global::Java.Lang.Object.GetObject<global::Android.Media.MediaPlayer.IOnPreparedListener> (native_preapredListener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnPreparedListener (preapredListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setOnPreparedListener' and count(parameter)=1 and parameter[1][@type='android.media.MediaPlayer.OnPreparedListener']]"
		[Register ("setOnPreparedListener", "(Landroid/media/MediaPlayer$OnPreparedListener;)V", "GetSetOnPreparedListener_Landroid_media_MediaPlayer_OnPreparedListener_Handler")]
		public virtual unsafe void SetOnPreparedListener (global::Android.Media.MediaPlayer.IOnPreparedListener preapredListener)
		{
			const string __id = "setOnPreparedListener.(Landroid/media/MediaPlayer$OnPreparedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same handle rule as the other setters: null becomes Java null, and any other
				// value must derive from Java.Lang.Object.
				__args [0] = new JniArgumentValue ((preapredListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preapredListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (preapredListener);
			}
		}

		static Delegate cb_setProgress_IF;
#pragma warning disable 0169
		static Delegate GetSetProgress_IFHandler ()
		{
			if (cb_setProgress_IF == null)
				cb_setProgress_IF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIF_V) n_SetProgress_IF);
			return cb_setProgress_IF;
		}

		static void n_SetProgress_IF (IntPtr jnienv, IntPtr native__this, int position, float duration)
		{
			// position arrives as int and duration as float, and both are forwarded in that order.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetProgress (position, duration);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='setProgress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register ("setProgress", "(IF)V", "GetSetProgress_IFHandler")]
		public virtual unsafe void SetProgress (int position, float duration)
		{
			// "(IF)V" means an int followed by a float, returning nothing. Swapping the two
			// arguments would not compile here, but the order must match the Java method.
			const string __id = "setProgress.(IF)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (position);
			// duration is a float, so an int such as VideoDuration passed by a caller is widened
			// implicitly by C#. For example, 30000 becomes 30000f.
			__args [1] = new JniArgumentValue (duration);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_showCloseButton_Z;
#pragma warning disable 0169
		static Delegate GetShowCloseButton_ZHandler ()
		{
			if (cb_showCloseButton_Z == null)
				cb_showCloseButton_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ShowCloseButton_Z);
			return cb_showCloseButton_Z;
		}

		static void n_ShowCloseButton_Z (IntPtr jnienv, IntPtr native__this, bool visible)
		{
			// Passes the visibility flag to the managed virtual method.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ShowCloseButton (visible);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='showCloseButton' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showCloseButton", "(Z)V", "GetShowCloseButton_ZHandler")]
		public virtual unsafe void ShowCloseButton (bool visible)
		{
			const string __id = "showCloseButton.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is sent as a Java boolean. How the button reacts is decided by the Java
			// method.
			__args [0] = new JniArgumentValue (visible);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_showWebsite_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetShowWebsite_Ljava_lang_String_Handler ()
		{
			if (cb_showWebsite_Ljava_lang_String_ == null)
				cb_showWebsite_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ShowWebsite_Ljava_lang_String_);
			return cb_showWebsite_Ljava_lang_String_;
		}

		static void n_ShowWebsite_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			global::Com.Zenteza.Warren.UI.View.FullAdWidget __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the string reference belongs to the Java caller. Only
			// the managed copy is passed on.
			string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			__this.ShowWebsite (url);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='showWebsite' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("showWebsite", "(Ljava/lang/String;)V", "GetShowWebsite_Ljava_lang_String_Handler")]
		public virtual unsafe void ShowWebsite (string url)
		{
			const string __id = "showWebsite.(Ljava/lang/String;)V";
			// A managed string cannot be passed as a handle, so NewString first makes a Java
			// string local reference from url.
			var native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The string's local reference is freed after the call, whether or not the call
				// threw.
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		static Delegate cb_startPlayback_I;
#pragma warning disable 0169
		static Delegate GetStartPlayback_IHandler ()
		{
			if (cb_startPlayback_I == null)
				cb_startPlayback_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_StartPlayback_I);
			return cb_startPlayback_I;
		}

		static bool n_StartPlayback_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			// The bool from the managed override becomes the Java return value.
			return Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartPlayback (position);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='startPlayback' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("startPlayback", "(I)Z", "GetStartPlayback_IHandler")]
		public virtual unsafe bool StartPlayback (int position)
		{
			// "(I)Z" means one int in and a Java boolean out. It is the only method here that both
			// takes an argument and returns a value.
			const string __id = "startPlayback.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (position);
			// The boolean from Java is returned to the caller unchanged.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		static Delegate cb_stopPlayback;
#pragma warning disable 0169
		static Delegate GetStopPlaybackHandler ()
		{
			if (cb_stopPlayback == null)
				cb_stopPlayback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopPlayback);
			return cb_stopPlayback;
		}

		static void n_StopPlayback (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed virtual method with no arguments.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopPlayback ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='stopPlayback' and count(parameter)=0]"
		[Register ("stopPlayback", "()V", "GetStopPlaybackHandler")]
		public virtual unsafe void StopPlayback ()
		{
			const string __id = "stopPlayback.()V";
			// Virtual Java call with no arguments or result.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_updateWindow;
#pragma warning disable 0169
		static Delegate GetUpdateWindowHandler ()
		{
			if (cb_updateWindow == null)
				cb_updateWindow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateWindow);
			return cb_updateWindow;
		}

		static void n_UpdateWindow (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed virtual method with no arguments.
			Java.Lang.Object.GetObject<FullAdWidget> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).UpdateWindow ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget']/method[@name='updateWindow' and count(parameter)=0]"
		[Register ("updateWindow", "()V", "GetUpdateWindowHandler")]
		public virtual unsafe void UpdateWindow ()
		{
			const string __id = "updateWindow.()V";
			// Virtual Java call with no arguments or result.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// EventHelper keeps the single implementor behind ItemClick here between add and remove
		/// calls. Because the reference is weak, this field alone does not keep the implementor
		/// alive.
		/// </summary>
		WeakReference weak_implementor_SetOnItemClickListener;

		public event EventHandler<ItemClickEventArgs> ItemClick {
			add {
				// When no live implementor is held, EventHelper creates one with
				// __CreateIOnItemClickListenerImplementor and registers it through
				// SetOnItemClickListener. Each add then appends value to the implementor's
				// Handler, so any number of subscribers share one Java listener.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener, global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListenerImplementor> (
						ref weak_implementor_SetOnItemClickListener,
						__CreateIOnItemClickListenerImplementor,
						SetOnItemClickListener,
						__h => __h.Handler += value);
			}
			remove {
				// value is subtracted from Handler. Once __IsEmpty reports that no handlers are
				// left, SetOnItemClickListener(null) clears the Java listener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener, global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListenerImplementor> (
						ref weak_implementor_SetOnItemClickListener,
						global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListenerImplementor.__IsEmpty,
						v => SetOnItemClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		FullAdWidget.IOnItemClickListenerImplementor __CreateIOnItemClickListenerImplementor ()
		{
			// The widget is passed as sender, so every ItemClick handler receives this
			// FullAdWidget as its first argument.
			return new IOnItemClickListenerImplementor (this);
		}

		/// <summary>
		/// Nested Java ContextWrapper class that exposes only a constructor taking another Context.
		/// Everything else it can do comes from the inherited ContextWrapper members.
		/// </summary>
		[Register ("com/zenteza/warren/ui/view/FullAdWidget$AudioContextWrapper", DoNotGenerateAcw=true)]
		public class AudioContextWrapper : global::Android.Content.ContextWrapper {

			/// <summary>
			/// Its own peer-members object, because the nested Java class name, with the $
			/// separator, differs from the outer widget's.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/FullAdWidget$AudioContextWrapper", typeof (AudioContextWrapper));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			protected AudioContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget.AudioContextWrapper']/constructor[@name='FullAdWidget.AudioContextWrapper' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe AudioContextWrapper (global::Android.Content.Context @base)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early return as the widget constructor, used when the Java side created the
				// object first.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// @base escapes the C# keyword. A null base context is sent as Java null.
					__args [0] = new JniArgumentValue ((@base == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @base).Handle);
					// Allocates the Java object for GetType() and then runs its one-Context
					// constructor, in the same start, attach, finish order as the widget.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
				} finally {
					// Keeps the base context wrapper alive until the Java constructor has
					// returned.
					GC.KeepAlive (@base);
				}
			}

		}

		/// <summary>
		/// Carries the int that Java passes to onItemClicked through to ItemClick subscribers
		/// unchanged, exposed as P0.
		/// </summary>
		public class ItemClickEventArgs : global::System.EventArgs {

			public ItemClickEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Managed implementation of the Java item-click listener. Constructing it creates an
		/// instance of the Java class named in Register, and Java calls to onItemClicked on that
		/// instance arrive in OnItemClicked below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/zenteza/warren/ui/view/FullAdWidget_OnItemClickListenerImplementor")]
		internal sealed class IOnItemClickListenerImplementor : global::Java.Lang.Object, global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener {
			object sender;
			/// <summary>
			/// The base constructor takes ownership of the new local reference from
			/// StartCreateInstance. FinishCreateInstance then runs the Java no-argument constructor
			/// on that handle, and only after that is sender stored.
			/// </summary>
			public IOnItemClickListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/zenteza/warren/ui/view/FullAdWidget_OnItemClickListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnItemClicked (int p0)
			{
				// Handler is read once into a local, so a removal on another thread between the
				// null test and the call cannot make the call hit null. With no subscribers the
				// click is dropped without error.
				var __h = Handler;
				if (__h != null)
					__h (sender, new ItemClickEventArgs (p0));
			}

			/// <summary>
			/// The ItemClick remover calls this to decide when to unregister the Java listener.
			/// </summary>
			internal static bool __IsEmpty (IOnItemClickListenerImplementor value)
			{
				return value.Handler == null;
			}
			/// <summary>
			/// Multicast delegate built up by the ItemClick add and remove accessors. It is a
			/// public field so the EventHelper lambdas can combine into it.
			/// </summary>
			public EventHandler<ItemClickEventArgs> Handler;
		}

		/// <summary>
		/// Wraps a Java object that implements OnItemClickListener but has no managed class of its
		/// own. The interface's Register attribute names this type for that case.
		/// </summary>
		[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/FullAdWidget$OnItemClickListener", DoNotGenerateAcw=true)]
		internal class IOnItemClickListenerInvoker : global::Java.Lang.Object, IOnItemClickListener {

			/// <summary>
			/// Keyed on the listener interface's Java name, so java_class_ref is the interface
			/// class used by Validate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/FullAdWidget$OnItemClickListener", typeof (IOnItemClickListenerInvoker));

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Returns the wrapped object's concrete Java class rather than the interface, for the
			/// runtime's dispatch checks.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get {
					return class_ref;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Global reference to the wrapped object's own Java class, owned by this instance. It
			/// is created in the constructor and freed in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static IOnItemClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Goes through the general lookup, so an existing managed peer is returned where
				// there is one, instead of always building a new invoker.
				return global::Java.Lang.Object.GetObject<IOnItemClickListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor takes the handle, so a Java object of the wrong
				// type is rejected with an InvalidCastException naming its actual class, and no
				// wrapper is created.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.ui.view.FullAdWidget.OnItemClickListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The class reference is freed and zeroed, so a second Dispose finds zero and does
				// not delete it twice. The base then releases the object handle.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnItemClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that would become invalid when the
				// current native frame ends. It is promoted to a global reference for the
				// wrapper's lifetime, and the local one is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onItemClicked_I;
#pragma warning disable 0169
			static Delegate GetOnItemClicked_IHandler ()
			{
				if (cb_onItemClicked_I == null)
					cb_onItemClicked_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnItemClicked_I);
				return cb_onItemClicked_I;
			}

			static void n_OnItemClicked_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The receiver is looked up as the interface, so whichever managed implementation
				// backs it, the implementor above included, receives the call.
				global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IOnItemClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnItemClicked (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-wrapper cache of the method ID. It is looked up on this object's own class, so
			/// it cannot be shared across objects of different classes.
			/// </summary>
			IntPtr id_onItemClicked_I;
			public unsafe void OnItemClicked (int p0)
			{
				// First call only: resolve onItemClicked with signature "(I)V". Later calls reuse
				// the stored ID.
				if (id_onItemClicked_I == IntPtr.Zero)
					id_onItemClicked_I = JNIEnv.GetMethodID (class_ref, "onItemClicked", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls the Java method on the wrapped object with p0 as its one int argument.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onItemClicked_I, __args);
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget.OnItemClickListener']"
		[Register ("com/zenteza/warren/ui/view/FullAdWidget$OnItemClickListener", "", "Com.Zenteza.Warren.UI.View.FullAdWidget/IOnItemClickListenerInvoker")]
		public interface IOnItemClickListener : IJavaObject, IDisposable, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget.OnItemClickListener']/method[@name='onItemClicked' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onItemClicked", "(I)V", "GetOnItemClicked_IHandler:Com.Zenteza.Warren.UI.View.FullAdWidget/IOnItemClickListenerInvoker, lorlabex")]
			void OnItemClicked (int p0);

		}

		/// <summary>
		/// Holds the Java ViewEvent int constants as C# constants with values 1 through 5. The
		/// internal constructor keeps code outside this assembly from creating or deriving from it.
		/// </summary>
		[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/FullAdWidget$ViewEvent", DoNotGenerateAcw=true)]
		public abstract class ViewEvent : global::Java.Lang.Object {
			/// <summary>
			/// Each Register names the Java constant the value mirrors. These are compile-time
			/// constants copied into calling code, so a change on the Java side needs these edited
			/// and callers rebuilt.
			/// </summary>
			[global::Android.Runtime.Register ("CLOSE_CLICK")]
			public const int CloseClick = 1;

			[global::Android.Runtime.Register ("CTA_CLICK")]
			public const int CtaClick = 2;

			[global::Android.Runtime.Register ("MUTE_CLICK")]
			public const int MuteClick = 3;

			[global::Android.Runtime.Register ("PRIVACY_CLICK")]
			public const int PrivacyClick = 4;

			[global::Android.Runtime.Register ("VIDEO_CLICK")]
			public const int VideoClick = 5;

			internal ViewEvent () {}
		}

		/// <summary>
		/// Marked obsolete with error set to true, so any use fails to compile. The private
		/// constructor blocks every instance and subclass, and ViewEvent holds the same constants.
		/// </summary>
		[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/FullAdWidget$ViewEvent", DoNotGenerateAcw=true)]
		[global::System.ObsoleteAttribute("Use the 'ViewEvent' type. This type will be removed in a future release.", true)]
		public abstract class ViewEventConsts : FullAdWidget.ViewEvent {
			private ViewEventConsts () {}
		}


		/// <summary>
		/// Wraps a Java object implementing ViewEvent, which IViewEvent declares as an annotation
		/// by extending IAnnotation. Its members forward the annotation methods annotationType,
		/// equals, hashCode and toString to Java by method ID.
		/// </summary>
		[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/FullAdWidget$ViewEvent", DoNotGenerateAcw=true)]
		internal class IViewEventInvoker : global::Java.Lang.Object, IViewEvent {

			/// <summary>
			/// Keyed on the ViewEvent Java name. java_class_ref is used only in Validate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/FullAdWidget$ViewEvent", typeof (IViewEventInvoker));

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get {
					return class_ref;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			IntPtr class_ref;

			public static IViewEvent GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IViewEvent> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// A handle that is not a ViewEvent instance is rejected before any wrapper exists,
				// with a message naming both Java types.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.ui.view.FullAdWidget.ViewEvent"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Same release order as the listener invoker: free and zero the class global
				// reference, then let the base release the object.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IViewEventInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Holds the wrapped object's class as a global reference so the cached method IDs
				// below stay valid for the wrapper's lifetime.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_annotationType;
#pragma warning disable 0169
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnnotationType);
				return cb_annotationType;
			}

			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a new local handle for the managed result, which the Java caller then
				// owns.
				return JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
			}
#pragma warning restore 0169

			IntPtr id_annotationType;
			public unsafe global::Java.Lang.Class AnnotationType ()
			{
				// Looks up annotationType on the object's class the first time and caches the ID
				// in this instance.
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				// The Class comes back as a local reference that the wrapper takes over through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<Java.Lang.Class> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument is wrapped without taking ownership, and a zero handle becomes null
				// before it is compared.
				global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Equals (obj);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_equals_Ljava_lang_Object_;
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				// The JValue is built from obj, so its Java handle is what Java's equals receives.
				__args [0] = new JValue (obj);
				return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_equals_Ljava_lang_Object_, __args);
			}

			static Delegate cb_hashCode;
#pragma warning disable 0169
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
				return cb_hashCode;
			}

			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands the managed hash value back to Java as an int.
				return __this.GetHashCode ();
			}
#pragma warning restore 0169

			IntPtr id_hashCode;
			public unsafe int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				// The int returned by the Java hashCode is passed through unchanged.
				return JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_hashCode);
			}

			static Delegate cb_toString;
#pragma warning disable 0169
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
				return cb_toString;
			}

			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget.IViewEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the managed text into a new Java string reference returned to the
				// caller.
				return JNIEnv.NewString (__this.ToString ());
			}
#pragma warning restore 0169

			IntPtr id_toString;
			public unsafe string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				// The Java string reference is copied into a managed string and then freed through
				// TransferLocalRef.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='FullAdWidget.ViewEvent']"
		[Register ("com/zenteza/warren/ui/view/FullAdWidget$ViewEvent", "", "Com.Zenteza.Warren.UI.View.FullAdWidget/IViewEventInvoker")]
		public interface IViewEvent : global::Java.Lang.Annotation.IAnnotation {

		}
	}
}
