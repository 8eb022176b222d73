/*
 * Wraps the Java class com/zenteza/warren/tasks/SendReportsJob, which is constructed from a
 * Repository and a ZentezaApiClient. The public constructor places both handles in signature order
 * and creates the Java object for the runtime type. It then binds that object to this peer, runs
 * the Java constructor, and keeps both managed arguments alive throughout.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/SendReportsJob</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/SendReportsJob", DoNotGenerateAcw=true)]
	public class SendReportsJob : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/SendReportsJob", typeof (SendReportsJob));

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

		protected SendReportsJob (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='SendReportsJob']/constructor[@name='SendReportsJob' and count(parameter)=2 and parameter[1][@type='com.zenteza.warren.persistence.Repository'] and parameter[2][@type='com.zenteza.warren.ZentezaApiClient']]"
		[Register (".ctor", "(Lcom/zenteza/warren/persistence/Repository;Lcom/zenteza/warren/ZentezaApiClient;)V", "")]
		public unsafe SendReportsJob (global::Com.Zenteza.Warren.Persistence.Repository repository, global::Com.Zenteza.Warren.ZentezaApiClient zentezaApiClient) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Each argument is cast to Java.Lang.Object for its handle, and null becomes a
				// null Java reference; slot 0 holds the Repository and slot 1 the
				// ZentezaApiClient, matching the signature string.
				__args [0] = new JniArgumentValue ((repository == null) ? IntPtr.Zero : ((global::Java.Lang.Object) repository).Handle);
				__args [1] = new JniArgumentValue ((zentezaApiClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) zentezaApiClient).Handle);
				// The signature string is repeated in both creation steps and in the Register
				// attribute, so changing the parameters means updating all three copies.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/persistence/Repository;Lcom/zenteza/warren/ZentezaApiClient;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/persistence/Repository;Lcom/zenteza/warren/ZentezaApiClient;)V", this, __args);
			} finally {
				// Both wrappers stay reachable until the JNI calls return.
				global::System.GC.KeepAlive (repository);
				global::System.GC.KeepAlive (zentezaApiClient);
			}
		}
	}
}
