/*
 * Wraps the Java class com/zenteza/warren/tasks/SendLogsJob, whose public constructor creates a
 * Java instance from a LogManager. The argument's handle goes into a one-slot JNI array. The Java
 * object is then created and bound to this peer through the static JniPeerMembers, and the
 * LogManager wrapper is kept alive until those calls finish.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/SendLogsJob</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/SendLogsJob", DoNotGenerateAcw=true)]
	public class SendLogsJob : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/SendLogsJob", typeof (SendLogsJob));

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

		protected SendLogsJob (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='SendLogsJob']/constructor[@name='SendLogsJob' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.log.LogManager']]"
		[Register (".ctor", "(Lcom/zenteza/warren/log/LogManager;)V", "")]
		public unsafe SendLogsJob (global::Com.Zenteza.Warren.Log.LogManager logManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The handle is read from logManager directly, with no cast; a null logManager
				// reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((logManager == null) ? IntPtr.Zero : logManager.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/log/LogManager;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/log/LogManager;)V", this, __args);
			} finally {
				// Prevents logManager from being collected while the JNI calls hold only its raw
				// handle.
				global::System.GC.KeepAlive (logManager);
			}
		}
	}
}
