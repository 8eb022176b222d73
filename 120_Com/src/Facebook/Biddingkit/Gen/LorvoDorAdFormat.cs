/*
 * Exposes a Java enum to managed code as a peer class: its properties and methods resolve Java
 * fields and methods by name and JNI signature through the shared _members table. Interstitial,
 * RewardedVideo, ValueOf and Values return managed peers of Java enum constants, while Instl and
 * PlacementType call Java instance methods on a peer. No public constructor exists, so instances
 * only come from the Java side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/LorvoDorAdFormat", DoNotGenerateAcw=true)]
	public sealed class LorvoDorAdFormat : global::Java.Lang.Enum {
		/// <summary>
		/// Binds to the Java class by its JNI name; a rename on the Java side breaks every lookup
		/// below at run time, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/LorvoDorAdFormat", typeof (LorvoDorAdFormat));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']/field[@name='INTERSTITIAL']"
		[Register ("INTERSTITIAL")]
		public static global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat Interstitial {
			get {
				// Each read does a fresh JNI static-field lookup; TransferLocalRef hands the
				// returned local reference to GetObject, which releases it after finding or
				// creating the peer.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat> (_members.StaticFields.GetObjectValue ("INTERSTITIAL.Lcom/facebook/biddingkit/gen/LorvoDorAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']/field[@name='REWARDED_VIDEO']"
		[Register ("REWARDED_VIDEO")]
		public static global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat RewardedVideo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat> (_members.StaticFields.GetObjectValue ("REWARDED_VIDEO.Lcom/facebook/biddingkit/gen/LorvoDorAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw handle of the Java class object, taken from the same member table, for code that
		/// needs the class itself.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class compares this class handle and ThresholdType with the runtime type, so
		/// they must name this class and not a base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer says whether the wrapper
		/// takes over or copies the given reference.
		/// </summary>
		internal LorvoDorAdFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']/method[@name='getInstl' and count(parameter)=0]"
		public unsafe int Instl {
			[Register ("getInstl", "()I", "")]
			get {
				// Abstract invocation dispatches virtually on the Java object, so an override of
				// getInstl in a constant-specific body is honoured.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getInstl.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']/method[@name='getPlacementType' and count(parameter)=0]"
		public unsafe string PlacementType {
			[Register ("getPlacementType", "()Ljava/lang/String;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPlacementType.()Ljava/lang/String;", this, null);
				// Converts the Java string to a managed one and frees the local reference; a Java
				// null comes back as a managed null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/LorvoDorAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat ValueOf (string p0)
		{
			// The Java copy of p0 is a local reference that must be freed, hence the try/finally
			// around the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot for the single String argument; it lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/LorvoDorAdFormat;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when valueOf throws, as Java enums do for an unknown name, so the
				// argument reference never leaks.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='LorvoDorAdFormat']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/facebook/biddingkit/gen/LorvoDorAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat[] Values ()
		{
			// Java values() returns a new array in declaration order; GetArray copies it into a
			// managed array of peers and frees the Java array reference.
			return (global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/facebook/biddingkit/gen/LorvoDorAdFormat;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Facebook.Biddingkit.Gen.LorvoDorAdFormat));
		}

	}
}
