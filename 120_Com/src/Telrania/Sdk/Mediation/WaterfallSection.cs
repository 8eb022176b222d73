/*
 * Wraps the Java enum WaterfallSection, whose three constants are read as static fields on every
 * access and returned as managed wrappers. ValueOf and Values call the enum's static Java methods
 * to look a constant up by name and to list all constants. The class is sealed and its only
 * constructor is internal. Its instances therefore come from these static members or from other
 * wrappers, such as the keys of the WaterfallRule map.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Telrania.Sdk.Mediation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='WaterfallSection']"
	[global::Android.Runtime.Register ("com/telrania/sdk/mediation/WaterfallSection", DoNotGenerateAcw=true)]
	public sealed class WaterfallSection : global::Java.Lang.Enum, global::Com.Telrania.Sdk.Common.Proguard.IKeep {
		/// <summary>
		/// Every read fetches the static field across JNI, so code reading a constant in a loop can
		/// keep it in a local.
		/// </summary>
		[global::Android.Runtime.Register ("AUTO")]
		public static global::Com.Telrania.Sdk.Mediation.WaterfallSection Auto {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallSection> (_members.StaticFields.GetObjectValue ("AUTO.Lcom/telrania/sdk/mediation/WaterfallSection;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MANUAL_H")]
		public static global::Com.Telrania.Sdk.Mediation.WaterfallSection ManualH {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallSection> (_members.StaticFields.GetObjectValue ("MANUAL_H.Lcom/telrania/sdk/mediation/WaterfallSection;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MANUAL_L")]
		public static global::Com.Telrania.Sdk.Mediation.WaterfallSection ManualL {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallSection> (_members.StaticFields.GetObjectValue ("MANUAL_L.Lcom/telrania/sdk/mediation/WaterfallSection;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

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

		/// <summary>
		/// The name must match the Java constant exactly, for example AUTO rather than Auto; Java's
		/// Enum.valueOf throws IllegalArgumentException for a name that matches no constant.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/telrania/sdk/mediation/WaterfallSection;", "")]
		public static unsafe global::Com.Telrania.Sdk.Mediation.WaterfallSection ValueOf (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/telrania/sdk/mediation/WaterfallSection;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallSection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the Java string made from p0 whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Builds a managed array from the Java array, which Java's values() returns in the
		/// declaration order of the constants.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/telrania/sdk/mediation/WaterfallSection;", "")]
		public static unsafe global::Com.Telrania.Sdk.Mediation.WaterfallSection[] Values ()
		{
			const string __id = "values.()[Lcom/telrania/sdk/mediation/WaterfallSection;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Telrania.Sdk.Mediation.WaterfallSection[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telrania.Sdk.Mediation.WaterfallSection));
			} finally {
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/WaterfallSection", typeof (WaterfallSection));

		/// <summary>
		/// Used by GetObject when wrapping a Java enum constant; being internal, it is not
		/// available to code outside this assembly.
		/// </summary>
		internal WaterfallSection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
