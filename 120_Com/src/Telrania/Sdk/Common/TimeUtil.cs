/*
 * Bridges a Java utility class with two static overloads of a method named a. Both take a Locale
 * and a long and return a string, and the second also takes a FormatType. The nested FormatType
 * wraps a Java enum: each constant has a static property that reads the Java static field, and
 * ValueOf and Values call the enum's standard lookup methods. All calls go through per-class
 * _members tables that cache JNI field and method IDs by their name-and-signature keys.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Common {
	/// <summary>
	/// <para>TimeUtil is utility class for getting relative time. </para>
	/// </summary>
	/// <java-name>
	/// com/telrania/sdk/common/TimeUtil
	/// </java-name>
	[global::Android.Runtime.Register ("com/telrania/sdk/common/TimeUtil", DoNotGenerateAcw=true)]
	public class TimeUtil : global::Java.Lang.Object {
		/// <java-name>
		/// a
		/// </java-name>
		[global::Android.Runtime.Register ("a", "(Ljava/util/Locale;J)Ljava/lang/String;", "")]
		public static unsafe string A (global::Java.Util.Locale p0, long p1)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// The locale goes as its Java handle, or as a JNI null handle if it is null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The long is passed by value as a JNI jlong, so it needs no KeepAlive.
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("a.(Ljava/util/Locale;J)Ljava/lang/String;", __args);
				// Copies the Java result into a managed string and frees the local reference, and
				// a Java null gives null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the reference-typed argument needs to be kept alive across the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// a
		/// </java-name>
		[global::Android.Runtime.Register ("a", "(Ljava/util/Locale;JLcom/telrania/sdk/common/TimeUtil$FormatType;)Ljava/lang/String;", "")]
		public static unsafe string A (global::Java.Util.Locale p0, long p1, global::Com.Telrania.Sdk.Common.TimeUtil.FormatType p2)
		{
			try {
				// Three slots in the order of the Java signature: locale, long, format type.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				// The format type is an enum constant wrapper, so its Java handle is passed, or a
				// JNI null handle for null.
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The key contains the Java name of the nested type with its dollar separator, and
				// it must match exactly for the method ID lookup to succeed.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("a.(Ljava/util/Locale;JLcom/telrania/sdk/common/TimeUtil$FormatType;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both wrappers must stay alive until the call returns, since their handles sit in
				// the argument array.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Table for the outer class, while FormatType keeps its own table for its Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/telrania/sdk/common/TimeUtil", typeof (TimeUtil));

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
		/// The runtime uses this to wrap an existing Java object.
		/// </summary>
		protected TimeUtil (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// <para>Class for nicely formatting the time duration in answers. </para>
		/// </summary>
		/// <java-name>
		/// com/telrania/sdk/common/TimeUtil$FormatType
		/// </java-name>
		[global::Android.Runtime.Register ("com/telrania/sdk/common/TimeUtil$FormatType", DoNotGenerateAcw=true)]
		public sealed class FormatType : global::Java.Lang.Enum {
			/// <summary>
			/// Resolves the enum's static fields and its valueOf and values methods.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/telrania/sdk/common/TimeUtil$FormatType", typeof (FormatType));

			[global::Android.Runtime.Register ("HHMMSSXXX")]
			public static global::Com.Telrania.Sdk.Common.TimeUtil.FormatType Hhmmssxxx {
				get {
					// Each read fetches the static field again and wraps it, taking ownership of
					// the returned local reference, and every constant property below works the
					// same way.
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (_members.StaticFields.GetObjectValue ("HHMMSSXXX.Lcom/telrania/sdk/common/TimeUtil$FormatType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("LONG")]
			public static global::Com.Telrania.Sdk.Common.TimeUtil.FormatType Long {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (_members.StaticFields.GetObjectValue ("LONG.Lcom/telrania/sdk/common/TimeUtil$FormatType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MM_SS")]
			public static global::Com.Telrania.Sdk.Common.TimeUtil.FormatType MmSs {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (_members.StaticFields.GetObjectValue ("MM_SS.Lcom/telrania/sdk/common/TimeUtil$FormatType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The managed name MMmSSSs differs from the Java field MMmSS_Ss, and the field key
			/// must use the Java spelling.
			/// </summary>
			[global::Android.Runtime.Register ("MMmSS_Ss")]
			public static global::Com.Telrania.Sdk.Common.TimeUtil.FormatType MMmSSSs {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (_members.StaticFields.GetObjectValue ("MMmSS_Ss.Lcom/telrania/sdk/common/TimeUtil$FormatType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PRETTY_PRINT")]
			public static global::Com.Telrania.Sdk.Common.TimeUtil.FormatType PrettyPrint {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (_members.StaticFields.GetObjectValue ("PRETTY_PRINT.Lcom/telrania/sdk/common/TimeUtil$FormatType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SHORT")]
			public static global::Com.Telrania.Sdk.Common.TimeUtil.FormatType Short {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (_members.StaticFields.GetObjectValue ("SHORT.Lcom/telrania/sdk/common/TimeUtil$FormatType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <java-name>
			/// valueOf
			/// </java-name>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/telrania/sdk/common/TimeUtil$FormatType;", "")]
			public static unsafe global::Com.Telrania.Sdk.Common.TimeUtil.FormatType ValueOf (string p0)
			{
				// The managed string becomes a Java string local reference, and the finally block
				// deletes it whether or not the call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// A Java enum valueOf throws for a name that matches no constant, and for a
					// null name, which is sent as a JNI null; either error comes out of this call
					// as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/telrania/sdk/common/TimeUtil$FormatType;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Common.TimeUtil.FormatType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <java-name>
			/// values
			/// </java-name>
			[global::Android.Runtime.Register ("values", "()[Lcom/telrania/sdk/common/TimeUtil$FormatType;", "")]
			public static unsafe global::Com.Telrania.Sdk.Common.TimeUtil.FormatType[] Values ()
			{
				// GetArray copies the Java array into a new managed array of wrappers and frees
				// the array's local reference, and the cast matches the element type passed in.
				return (global::Com.Telrania.Sdk.Common.TimeUtil.FormatType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/telrania/sdk/common/TimeUtil$FormatType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telrania.Sdk.Common.TimeUtil.FormatType));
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
			/// Internal, so only the runtime wraps existing Java constants, and managed code
			/// outside the assembly cannot create new ones.
			/// </summary>
			internal FormatType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
