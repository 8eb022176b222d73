/*
 * Wraps the Java class com/zenteza/warren/tasks/CleanupJob through a static JniPeerMembers
 * binding. It has only the protected handle constructor, so managed code gets instances by
 * wrapping existing Java references, not by constructing new Java objects through this class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/CleanupJob</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/CleanupJob", DoNotGenerateAcw=true)]
	public class CleanupJob : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/CleanupJob", typeof (CleanupJob));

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

		protected CleanupJob (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
