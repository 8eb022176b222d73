/*
 * Gives managed code access to the constants of a Java enum: it can read each constant, look one
 * up by name, or list them all. It keeps no managed state of its own. Every member goes through
 * the shared static JNI member table. Each returned peer takes ownership of a local JNI reference
 * through TransferLocalRef, so callers have nothing to release.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	[Register ("com/telrania/sdk/mediation/LoadPolicy", DoNotGenerateAcw = true)]
	public sealed class LoadPolicy : global::Java.Lang.Enum, global::Com.Telrania.Sdk.Common.Proguard.IKeep {
		/// <summary>
		/// The static field is read over JNI on every access, and nothing is cached on the managed
		/// side.
		/// </summary>
		[Register ("ONE")]
		public static global::Com.Telrania.Sdk.Mediation.LoadPolicy One {
			get {
				const string __id = "ONE.Lcom/telrania/sdk/mediation/LoadPolicy;";
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.LoadPolicy> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("TWO")]
		public static global::Com.Telrania.Sdk.Mediation.LoadPolicy Two {
			get {
				const string __id = "TWO.Lcom/telrania/sdk/mediation/LoadPolicy;";
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.LoadPolicy> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the JNI member table for the Java class, created once per type. Every id passed
		/// to it is a member name followed by its JNI signature, and an id that does not match the
		/// Java class fails when JNI looks it up.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/LoadPolicy", typeof (LoadPolicy));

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

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base peer logic which Java class and managed
		/// type this binding stands for, rather than java.lang.Enum.
		/// </summary>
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

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object; transfer says whether
		/// the wrapper takes ownership of javaReference.
		/// </summary>
		internal LoadPolicy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telrania/sdk/mediation/LoadPolicy;", "")]
		public static unsafe global::Com.Telrania.Sdk.Mediation.LoadPolicy ValueOf (string p0)
		{
			// The managed name is copied into a new Java string whose local reference must be
			// freed. The finally block deletes it even when valueOf throws, as Java enums do for a
			// name that matches no constant.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/telrania/sdk/mediation/LoadPolicy;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.LoadPolicy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("values", "()[Lcom/telrania/sdk/mediation/LoadPolicy;", "")]
		public static unsafe global::Com.Telrania.Sdk.Mediation.LoadPolicy[] Values ()
		{
			// Calls the static values() method and copies the returned Java array into a managed
			// array, one peer per constant, in declaration order.
			return (global::Com.Telrania.Sdk.Mediation.LoadPolicy[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/telrania/sdk/mediation/LoadPolicy;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telrania.Sdk.Mediation.LoadPolicy));
		}

	}
}
