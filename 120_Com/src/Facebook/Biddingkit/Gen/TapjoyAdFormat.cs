/*
 * Wraps the Java TapjoyAdFormat enum as a managed peer, following the same pattern as
 * LorvoDorAdFormat with a different set of instance calls. Static constants, ValueOf and Values
 * return peers of Java enum constants, looked up by JNI name and signature through _members.
 * FormatLabel returns a Java string converted to a managed string. IsRewarded and IsSkippable
 * return raw Java ints rather than booleans, so callers compare numbers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/TapjoyAdFormat", DoNotGenerateAcw=true)]
	public sealed class TapjoyAdFormat : global::Java.Lang.Enum {
		/// <summary>
		/// Same binding layout as LorvoDorAdFormat, for the Tapjoy format enumeration; the member
		/// table is shared by all calls of this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/TapjoyAdFormat", typeof (TapjoyAdFormat));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/field[@name='INTERSTITIAL']"
		[Register ("INTERSTITIAL")]
		public static global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat Interstitial {
			get {
				// The lookup key joins the field name and its JNI type after a dot; each read hits
				// JNI again, and TransferLocalRef lets GetObject free the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat> (_members.StaticFields.GetObjectValue ("INTERSTITIAL.Lcom/facebook/biddingkit/gen/TapjoyAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/field[@name='REWARDED_VIDEO']"
		[Register ("REWARDED_VIDEO")]
		public static global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat RewardedVideo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat> (_members.StaticFields.GetObjectValue ("REWARDED_VIDEO.Lcom/facebook/biddingkit/gen/TapjoyAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class handle of the Java enum, shared with ThresholdClass below.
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
		/// The base peer machinery uses this pair to see whether the runtime type is exactly this
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime calls this, wrapping a Java constant it already holds; managed code
		/// cannot create new constants.
		/// </summary>
		internal TapjoyAdFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/method[@name='getFormatLabel' and count(parameter)=0]"
		public unsafe string FormatLabel {
			[Register ("getFormatLabel", "()Ljava/lang/String;", "")]
			get {
				// Virtual dispatch on the Java object, so a constant that overrides getFormatLabel
				// returns its own label.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFormatLabel.()Ljava/lang/String;", this, null);
				// A Java null label becomes a managed null, so callers should check before using
				// the string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/method[@name='isRewarded' and count(parameter)=0]"
		[Register ("isRewarded", "()I", "")]
		public unsafe int IsRewarded ()
		{
			return _members.InstanceMethods.InvokeAbstractInt32Method ("isRewarded.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/method[@name='isSkippable' and count(parameter)=0]"
		[Register ("isSkippable", "()I", "")]
		public unsafe int IsSkippable ()
		{
			// Same int contract as IsRewarded; no conversion to bool happens here.
			return _members.InstanceMethods.InvokeAbstractInt32Method ("isSkippable.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/TapjoyAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat ValueOf (string p0)
		{
			// p0 becomes a Java string local reference that the finally block releases.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java throws for a name that matches no constant, for example a lower-case
				// "interstitial"; the finally block still runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/TapjoyAdFormat;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='TapjoyAdFormat']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/facebook/biddingkit/gen/TapjoyAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat[] Values ()
		{
			// Each call builds a new managed array from a fresh Java copy, so callers may change
			// it without affecting later calls.
			return (global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/facebook/biddingkit/gen/TapjoyAdFormat;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Facebook.Biddingkit.Gen.TapjoyAdFormat));
		}

	}
}
