/*
 * Binds the Java exception class com/zenteza/warren/tasks/UnknownTagException as a
 * Java.Lang.Exception subclass. It can be created from managed code with a message or wrapped from
 * an existing Java reference. Construction converts the message to a Java string, creates and
 * binds the Java object through the static JniPeerMembers, and then frees the temporary string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/UnknownTagException</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/UnknownTagException", DoNotGenerateAcw=true)]
	public class UnknownTagException : global::Java.Lang.Exception {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/UnknownTagException", typeof (UnknownTagException));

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

		protected UnknownTagException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='UnknownTagException']/constructor[@name='UnknownTagException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe UnknownTagException (string message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists, so no message string is created
			// and no second object is built.
			if (Handle != IntPtr.Zero)
				return;

			// The message becomes a Java string through a local reference that this constructor
			// owns and must free.
			var native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deleting in finally frees the local reference even when creation throws; the
				// Java exception holds its own reference to the string.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}
	}
}
