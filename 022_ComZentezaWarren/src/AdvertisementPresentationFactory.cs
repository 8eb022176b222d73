/*
 * Lets managed code call the four instance methods of a Java presentation-factory object, and lets
 * a managed subclass override them. Each public method finds its Java method through the shared
 * _members cache by a name-and-signature string, packs its arguments as raw JNI handles on the
 * stack and calls into Java. The reverse path starts at the connector method named in each
 * Register attribute. The connector builds and caches a delegate to an n_ method, which turns the
 * incoming handles back into managed objects and calls the virtual member, so an override runs. No
 * state is kept beyond the wrapped Java handle and the static caches.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='AdvertisementPresentationFactory']"
	[global::Android.Runtime.Register ("com/zenteza/warren/AdvertisementPresentationFactory", DoNotGenerateAcw=true)]
	public class AdvertisementPresentationFactory : global::Java.Lang.Object, global::Com.Zenteza.Warren.IPresentationFactory {
		/// <summary>
		/// Per-class cache of the Java class reference and its looked-up method IDs. Every call in
		/// this type resolves its Java member through it, so the class name string must match the
		/// Java class exactly or the lookups fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/AdvertisementPresentationFactory", typeof (AdvertisementPresentationFactory));

		/// <summary>
		/// Raw JNI handle of the Java class itself, for code in this assembly that needs the class
		/// rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the runtime this same cache, so the inherited helpers resolve members against this
		/// Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Works with ThresholdType to choose how the virtual-call helpers reach Java. When the
		/// runtime type of this is exactly this class, the Java method is called virtually. For a
		/// managed subclass it is called non-virtually on this class, so an override that calls
		/// base reaches the Java code instead of looping back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes over the given reference or makes its own.
		/// </summary>
		protected AdvertisementPresentationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='AdvertisementPresentationFactory']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// The id joins the Java method name to its JNI signature, and the cache keys the
			// method ID by this string; ()V means no parameters and a void result.
			const string __id = "destroy.()V";

			try {
				// A null argument pointer is enough here because the signature takes no
				// parameters.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='AdvertisementPresentationFactory']/method[@name='getFullScreenPresentation' and count(parameter)=8 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.zenteza.warren.ui.view.FullAdWidget'] and parameter[4][@type='com.zenteza.warren.ui.state.OptionsState'] and parameter[5][@type='com.zenteza.warren.ui.CloseDelegate'] and parameter[6][@type='com.zenteza.warren.ui.OrientationDelegate'] and parameter[7][@type='android.os.Bundle'] and parameter[8][@type='com.zenteza.warren.PresentationFactory.FullScreenCallback']]"
		[Register ("getFullScreenPresentation", "(Landroid/content/Context;Ljava/lang/String;Lcom/zenteza/warren/ui/view/FullAdWidget;Lcom/zenteza/warren/ui/state/OptionsState;Lcom/zenteza/warren/ui/CloseDelegate;Lcom/zenteza/warren/ui/OrientationDelegate;Landroid/os/Bundle;Lcom/zenteza/warren/PresentationFactory$FullScreenCallback;)V", "GetGetFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_Handler")]
		public virtual unsafe void GetFullScreenPresentation (global::Android.Content.Context context, string placementId, global::Com.Zenteza.Warren.UI.View.FullAdWidget fullAdWidget, global::Com.Zenteza.Warren.UI.State.IOptionsState optionsState, global::Com.Zenteza.Warren.UI.ICloseDelegate closeDelegate, global::Com.Zenteza.Warren.UI.IOrientationDelegate orientationDelegate, global::Android.OS.Bundle savedState, global::Com.Zenteza.Warren.IPresentationFactoryFullScreenCallback fullscreenCallback)
		{
			// Each L...; entry in the signature is one object parameter in order, so the eight
			// slots filled below must follow exactly this order.
			const string __id = "getFullScreenPresentation.(Landroid/content/Context;Ljava/lang/String;Lcom/zenteza/warren/ui/view/FullAdWidget;Lcom/zenteza/warren/ui/state/OptionsState;Lcom/zenteza/warren/ui/CloseDelegate;Lcom/zenteza/warren/ui/OrientationDelegate;Landroid/os/Bundle;Lcom/zenteza/warren/PresentationFactory$FullScreenCallback;)V";
			// The .NET string must become a Java string before the call; this creates a local
			// reference that the finally block deletes.
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			try {
				// One stack slot per signature parameter, valid only for the duration of this
				// call, so there is no heap buffer to free.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				// Only the raw handle crosses into Java, and a null wrapper is sent as a zero
				// handle, which JNI treats as a Java null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_placementId);
				__args [2] = new JniArgumentValue ((fullAdWidget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fullAdWidget).Handle);
				__args [3] = new JniArgumentValue ((optionsState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) optionsState).Handle);
				__args [4] = new JniArgumentValue ((closeDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) closeDelegate).Handle);
				__args [5] = new JniArgumentValue ((orientationDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) orientationDelegate).Handle);
				__args [6] = new JniArgumentValue ((savedState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) savedState).Handle);
				__args [7] = new JniArgumentValue ((fullscreenCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fullscreenCallback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting in finally frees the local reference on exceptions too. JNI local
				// reference slots are limited, and a thread that calls this repeatedly without
				// returning to Java would otherwise use them up.
				JNIEnv.DeleteLocalRef (native_placementId);
				// Java was given only raw handles, so each wrapper must stay reachable until Java
				// returns; a wrapper collected mid-call could release its Java reference while
				// Java still uses it.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (fullAdWidget);
				global::System.GC.KeepAlive (optionsState);
				global::System.GC.KeepAlive (closeDelegate);
				global::System.GC.KeepAlive (orientationDelegate);
				global::System.GC.KeepAlive (savedState);
				global::System.GC.KeepAlive (fullscreenCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='AdvertisementPresentationFactory']/method[@name='getNativeViewPresentation' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zenteza.warren.AdConfig'] and parameter[3][@type='com.zenteza.warren.ui.CloseDelegate'] and parameter[4][@type='com.zenteza.warren.PresentationFactory.ViewCallback']]"
		[Register ("getNativeViewPresentation", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/ui/CloseDelegate;Lcom/zenteza/warren/PresentationFactory$ViewCallback;)V", "GetGetNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_Handler")]
		public virtual unsafe void GetNativeViewPresentation (string placementId, global::Com.Zenteza.Warren.AdConfig adConfig, global::Com.Zenteza.Warren.UI.ICloseDelegate closeDelegate, global::Com.Zenteza.Warren.IPresentationFactoryViewCallback viewCallback)
		{
			// Four object parameters in this order: placement string, ad config, close delegate
			// and view callback.
			const string __id = "getNativeViewPresentation.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/ui/CloseDelegate;Lcom/zenteza/warren/PresentationFactory$ViewCallback;)V";
			// Temporary Java copy of placementId, deleted in the finally block.
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_placementId);
				__args [1] = new JniArgumentValue ((adConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adConfig).Handle);
				__args [2] = new JniArgumentValue ((closeDelegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) closeDelegate).Handle);
				__args [3] = new JniArgumentValue ((viewCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewCallback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// placementId needs no KeepAlive because only its fresh Java copy was passed, and
				// that copy is deleted here.
				JNIEnv.DeleteLocalRef (native_placementId);
				// Keeps the three wrappers reachable until the Java call has returned.
				global::System.GC.KeepAlive (adConfig);
				global::System.GC.KeepAlive (closeDelegate);
				global::System.GC.KeepAlive (viewCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='AdvertisementPresentationFactory']/method[@name='saveState' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("saveState", "(Landroid/os/Bundle;)V", "GetSaveState_Landroid_os_Bundle_Handler")]
		public virtual unsafe void SaveState (global::Android.OS.Bundle bundle)
		{
			// One Bundle parameter and a void result.
			const string __id = "saveState.(Landroid/os/Bundle;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((bundle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Bundle wrapper reachable until the Java call returns, for the same
				// reason as in the other methods.
				global::System.GC.KeepAlive (bundle);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed destroy path. The static field means it is built
		/// once and stays alive while native code can still call it.
		/// </summary>
		static Delegate? cb_destroy;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Destroy. The runtime calls it by that name
		/// when a managed subclass overrides Destroy, to get the native entry point bound to the
		/// Java method.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			// The first call builds the delegate and later calls return the same one.
			// CreateDelegate wraps n_Destroy so that a managed exception thrown inside it is
			// handed back to Java instead of escaping into native code.
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Destroy));
			return cb_destroy;
		}

		/// <summary>
		/// Entry point Java calls; jnienv is the calling thread's JNI environment and native__this
		/// is the Java object being called.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed wrapper without taking over the reference, because Java
			// owns the handles it passes in.
			global::Com.Zenteza.Warren.AdvertisementPresentationFactory? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.AdvertisementPresentationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a managed override of Destroy runs here.
			__this.Destroy ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the full-screen path, with the same build-once lifetime rule as
		/// cb_destroy.
		/// </summary>
		static Delegate? cb_getFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for GetFullScreenPresentation. Its delegate type matches the n_ method below:
		/// two leading pointers, eight object handles and no result.
		/// </summary>
		static Delegate GetGetFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_Handler ()
		{
			if (cb_getFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_ == null)
				cb_getFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLLLLLL_V (n_GetFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_));
			return cb_getFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_;
		}

		/// <summary>
		/// Parameters arrive in Java signature order, each object as a raw handle that Java still
		/// owns.
		/// </summary>
		static void n_GetFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_placementId, IntPtr native_fullAdWidget, IntPtr native_optionsState, IntPtr native_closeDelegate, IntPtr native_orientationDelegate, IntPtr native_savedState, IntPtr native_fullscreenCallback)
		{
			global::Com.Zenteza.Warren.AdvertisementPresentationFactory? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.AdvertisementPresentationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each handle is wrapped without taking ownership; a zero handle yields null, which is
			// why the locals are nullable.
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a .NET string; the handle itself stays with Java.
			string? placementId = JNIEnv.GetString (native_placementId, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.View.FullAdWidget? fullAdWidget = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.FullAdWidget> (native_fullAdWidget, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.State.IOptionsState? optionsState = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.State.IOptionsState> (native_optionsState, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.ICloseDelegate? closeDelegate = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.ICloseDelegate> (native_closeDelegate, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.IOrientationDelegate? orientationDelegate = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.IOrientationDelegate> (native_orientationDelegate, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? savedState = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_savedState, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.IPresentationFactoryFullScreenCallback? fullscreenCallback = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.IPresentationFactoryFullScreenCallback> (native_fullscreenCallback, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual member with the rebuilt managed arguments, so a managed override
			// receives ordinary objects.
			__this.GetFullScreenPresentation (context, placementId, fullAdWidget, optionsState, closeDelegate, orientationDelegate, savedState, fullscreenCallback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the native-view path, built once like the others.
		/// </summary>
		static Delegate? cb_getNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for GetNativeViewPresentation; its delegate type takes the two pointers plus
		/// the four handles of the n_ method below.
		/// </summary>
		static Delegate GetGetNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_Handler ()
		{
			if (cb_getNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_ == null)
				cb_getNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLL_V (n_GetNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_));
			return cb_getNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_;
		}

		/// <summary>
		/// Java entry point whose four handles follow the signature order placement, config, close
		/// delegate and callback.
		/// </summary>
		static void n_GetNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_placementId, IntPtr native_adConfig, IntPtr native_closeDelegate, IntPtr native_viewCallback)
		{
			global::Com.Zenteza.Warren.AdvertisementPresentationFactory? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.AdvertisementPresentationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? placementId = JNIEnv.GetString (native_placementId, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.AdConfig? adConfig = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.AdConfig> (native_adConfig, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.UI.ICloseDelegate? closeDelegate = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.ICloseDelegate> (native_closeDelegate, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.IPresentationFactoryViewCallback? viewCallback = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.IPresentationFactoryViewCallback> (native_viewCallback, JniHandleOwnership.DoNotTransfer);
			// The virtual dispatch lets a managed override handle the call from Java.
			__this.GetNativeViewPresentation (placementId, adConfig, closeDelegate, viewCallback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the saveState path.
		/// </summary>
		static Delegate? cb_saveState_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SaveState, looked up by the name given in its Register attribute.
		/// </summary>
		static Delegate GetSaveState_Landroid_os_Bundle_Handler ()
		{
			if (cb_saveState_Landroid_os_Bundle_ == null)
				cb_saveState_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SaveState_Landroid_os_Bundle_));
			return cb_saveState_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java entry point with one Bundle handle after the environment and this pointers.
		/// </summary>
		static void n_SaveState_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bundle)
		{
			global::Com.Zenteza.Warren.AdvertisementPresentationFactory? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.AdvertisementPresentationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? bundle = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_bundle, JniHandleOwnership.DoNotTransfer);
			// Passes the wrapped Bundle to the virtual SaveState, so an override sees the same
			// Java Bundle object that Java passed in.
			__this.SaveState (bundle);
		}
#pragma warning restore 0169
	}
}
