/*
 * Gives managed code three static calls on a Java class: a boolean check for a string id and an ad
 * size, a call that returns a banner object, and a void call that takes a load callback. Each
 * method packs its arguments as JNI handles, calls the Java static method found through the shared
 * _members cache and deletes its temporary Java string in a finally block. The class is sealed and
 * has no virtual members, so no path leads from Java back into managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Banners']"
	[global::Android.Runtime.Register ("com/zenteza/warren/Banners", DoNotGenerateAcw=true)]
	public sealed class Banners : global::Java.Lang.Object {
		/// <summary>
		/// Per-class cache of the Java class and its method IDs, keyed by the id strings below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/Banners", typeof (Banners));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; because it is internal, only this assembly and the
		/// runtime build wrappers this way.
		/// </summary>
		internal Banners (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Banners']/constructor[@name='Banners' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Banners () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, creating another would leave two Java objects
			// behind one wrapper, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
		try {
			// Creation happens in two steps. This call makes the Java object for the actual
			// runtime type, SetHandle binds it to this wrapper, and FinishCreateInstance completes
			// construction, so the wrapper is attached before the Java constructor finishes.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef: the wrapper takes over the local reference and becomes responsible
			// for releasing it.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		} finally {
		}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Banners']/method[@name='canPlayAd' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zenteza.warren.AdConfig.AdSize']]"
		[Register ("canPlayAd", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig$AdSize;)Z", "")]
		public static unsafe bool CanPlayAd (string? id, global::Com.Zenteza.Warren.AdConfig.AdSize? adSize)
		{
			const string __id = "canPlayAd.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig$AdSize;)Z";
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue ((adSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adSize).Handle);
				// A static call, so no this object is passed; the Java boolean comes back as a C#
				// bool.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				// Freed in finally, so the Java string is released even when the call throws.
				JNIEnv.DeleteLocalRef (native_id);
				global::System.GC.KeepAlive (adSize);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Banners']/method[@name='getBanner' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zenteza.warren.AdConfig.AdSize'] and parameter[3][@type='com.zenteza.warren.PlayAdCallback']]"
		[Register ("getBanner", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig$AdSize;Lcom/zenteza/warren/PlayAdCallback;)Lcom/zenteza/warren/ZentezaBanner;", "")]
		public static unsafe global::Com.Zenteza.Warren.ZentezaBanner? GetBanner (string? placementId, global::Com.Zenteza.Warren.AdConfig.AdSize? adSize, global::Com.Zenteza.Warren.IPlayAdCallback? playAdCallback)
		{
			const string __id = "getBanner.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig$AdSize;Lcom/zenteza/warren/PlayAdCallback;)Lcom/zenteza/warren/ZentezaBanner;";
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_placementId);
				__args [1] = new JniArgumentValue ((adSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adSize).Handle);
				__args [2] = new JniArgumentValue ((playAdCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) playAdCallback).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The wrapper takes ownership of the returned local reference, and a null Java
				// result gives a null wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_placementId);
				global::System.GC.KeepAlive (adSize);
				global::System.GC.KeepAlive (playAdCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Banners']/method[@name='loadBanner' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zenteza.warren.AdConfig.AdSize'] and parameter[3][@type='com.zenteza.warren.LoadAdCallback']]"
		[Register ("loadBanner", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig$AdSize;Lcom/zenteza/warren/LoadAdCallback;)V", "")]
		public static unsafe void LoadBanner (string? placementId, global::Com.Zenteza.Warren.AdConfig.AdSize? adSize, global::Com.Zenteza.Warren.ILoadAdCallback? callback)
		{
			const string __id = "loadBanner.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig$AdSize;Lcom/zenteza/warren/LoadAdCallback;)V";
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_placementId);
				__args [1] = new JniArgumentValue ((adSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adSize).Handle);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_placementId);
				// Keeps both wrappers reachable until Java returns, since only their handles were
				// passed.
				global::System.GC.KeepAlive (adSize);
				global::System.GC.KeepAlive (callback);
			}
		}
	}
}
