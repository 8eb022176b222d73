/*
 * Wraps the Java class com/zenteza/warren/tasks/DownloadJob, whose public constructor builds a
 * Java instance from an AdLoader and a ZentezaStaticApi object. The constructor turns both
 * arguments into raw JNI handles in signature order. It then creates and binds the Java object
 * through the static JniPeerMembers and keeps the managed arguments alive until those calls
 * return.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/DownloadJob</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/DownloadJob", DoNotGenerateAcw=true)]
	public class DownloadJob : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/DownloadJob", typeof (DownloadJob));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		protected DownloadJob (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='DownloadJob']/constructor[@name='DownloadJob' and count(parameter)=2 and parameter[1][@type='com.zenteza.warren.AdLoader'] and parameter[2][@type='com.zenteza.warren.ZentezaStaticApi']]"
		[Register (".ctor", "(Lcom/zenteza/warren/AdLoader;Lcom/zenteza/warren/ZentezaStaticApi;)V", "")]
		public unsafe DownloadJob (global::Com.Zenteza.Warren.AdLoader adLoader, global::Com.Zenteza.Warren.IZentezaStaticApi zentezaApi) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached to this object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order must match the JNI signature, with AdLoader first and
				// ZentezaStaticApi second; interface arguments are cast to Java.Lang.Object for
				// their handle, and null reaches Java as null.
				__args [0] = new JniArgumentValue ((adLoader == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adLoader).Handle);
				__args [1] = new JniArgumentValue ((zentezaApi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) zentezaApi).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/AdLoader;Lcom/zenteza/warren/ZentezaStaticApi;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/AdLoader;Lcom/zenteza/warren/ZentezaStaticApi;)V", this, __args);
			} finally {
				// Both wrappers stay reachable until the JNI calls end, because the argument array
				// holds only their handles.
				global::System.GC.KeepAlive (adLoader);
				global::System.GC.KeepAlive (zentezaApi);
			}
		}
	}
}
