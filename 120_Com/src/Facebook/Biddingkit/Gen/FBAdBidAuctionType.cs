/*
 * Exposes a Java enum with two bound constants, FirstPrice and SecondPrice, whose Value property
 * calls Java getValue() on the chosen constant. Constants come from static field reads, Values
 * lists them through values(), and ValueOf maps a name through valueOf(String). All of these share
 * the _members cache of JNI IDs.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FBAdBidAuctionType']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/FBAdBidAuctionType", DoNotGenerateAcw=true)]
	public sealed partial class FBAdBidAuctionType : global::Java.Lang.Enum {
		/// <summary>
		/// Binds the Java enum class by its JNI name, and every member below looks up its field or
		/// method through this one table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/FBAdBidAuctionType", typeof (FBAdBidAuctionType));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::Android.Runtime.Register ("FIRST_PRICE")]
		public static global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType FirstPrice {
			get {
				// Reads static field FIRST_PRICE, typed by the descriptor after the dot, and wraps
				// it. A new JNI read happens on every access.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType> (_members.StaticFields.GetObjectValue ("FIRST_PRICE.Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SECOND_PRICE")]
		public static global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType SecondPrice {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType> (_members.StaticFields.GetObjectValue ("SECOND_PRICE.Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only the runtime wraps Java constants, and transfer decides who owns
		/// javaReference afterwards.
		/// </summary>
		internal FBAdBidAuctionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FBAdBidAuctionType']/method[@name='getValue' and count(parameter)=0]"
		public unsafe int Value {
			[Register ("getValue", "()I", "")]
			get {
				// The signature "()I" means no arguments and a Java int result, delivered
				// unchanged to the caller.
				const string __id = "getValue.()I";
				try {
					// Dispatches virtually on the Java constant, so the number comes entirely from
					// the Java getValue implementation.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FBAdBidAuctionType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType[] Values ()
		{
			const string __id = "values.()[Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the Java array of constants into a managed array of wrappers and
				// releases the array's local reference.
				return (global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FBAdBidAuctionType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;";
			// p0 becomes a Java string local reference, which the finally frees after valueOf runs
			// or throws.
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// A Java constant name such as "SECOND_PRICE" returns that constant, and any name
				// the Java enum does not declare makes valueOf throw.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

	}
}
