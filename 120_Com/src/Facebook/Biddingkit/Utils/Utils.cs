/*
 * Bridges three static Java helpers that each take an Android Context: GetBundle and GetIdfa
 * return strings, and GetLimitAdTrackingEnabled returns a boolean. Each one packs the context
 * handle into one stack-allocated JNI argument and invokes the Java method through _members by its
 * name-and-signature key. Each keeps the context alive until the call finishes. None of them hold
 * state of their own between calls.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Utils {
	[global::Android.Runtime.Register ("com/facebook/biddingkit/utils/Utils", DoNotGenerateAcw=true)]
	public class Utils : global::Java.Lang.Object {
		/// <java-name>
		/// getBundle
		/// </java-name>
		[global::Android.Runtime.Register ("getBundle", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string? GetBundle (global::Android.Content.Context? p0)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null context is sent as a JNI null handle rather than rejected here.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getBundle.(Landroid/content/Context;)Ljava/lang/String;", __args);
				// Converts the returned Java string and frees its local reference, and a Java null
				// comes back as null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Stops the context wrapper from being collected while Java still uses its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// getIdfa
		/// </java-name>
		[global::Android.Runtime.Register ("getIdfa", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string? GetIdfa (global::Android.Content.Context? p0)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same marshalling as GetBundle; only the Java method name differs.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getIdfa.(Landroid/content/Context;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// getLimitAdTrackingEnabled
		/// </java-name>
		[global::Android.Runtime.Register ("getLimitAdTrackingEnabled", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool GetLimitAdTrackingEnabled (global::Android.Content.Context? p0)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The boolean comes back as a JNI primitive, so no reference needs converting or
				// freeing.
				return _members.StaticMethods.InvokeBooleanMethod ("getLimitAdTrackingEnabled.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Caches the Java class reference and the method IDs looked up through the keys above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/utils/Utils", typeof (Utils));

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Runtime.CompilerServices.CompilerGenerated]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Runtime.CompilerServices.CompilerGenerated]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Runtime.CompilerServices.CompilerGenerated]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this when it wraps an existing Java object of this class.
		/// </summary>
		protected Utils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
