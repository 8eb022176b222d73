/*
 * Wraps a Java class of static string helpers. Each method turns its .NET string argument into a
 * Java string, calls the matching static Java method through the shared _members cache, and
 * converts the result back. BidderNameFromRemoteName and RemoteNameFromBidderName return strings,
 * IsBidder returns a bool, and none of them needs an instance.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='biddingConstants']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/biddingConstants", DoNotGenerateAcw=true)]
	public partial class BiddingConstants : global::Java.Lang.Object {
		/// <summary>
		/// The Java class name starts with a lower-case b while the .NET type is BiddingConstants.
		/// The string, not the type name, is what must match the Java side.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/biddingConstants", typeof (BiddingConstants));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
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
		/// This constructor is protected, so it only wraps an existing Java reference, and the type
		/// offers no public way to create a Java instance.
		/// </summary>
		protected BiddingConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='biddingConstants']/method[@name='bidderNameFromRemoteName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("bidderNameFromRemoteName", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string BidderNameFromRemoteName (string p0)
		{
			const string __id = "bidderNameFromRemoteName.(Ljava/lang/String;)Ljava/lang/String;";
			// The local reference made for p0 is freed in the finally even when the Java call
			// throws. A null p0 passes a null reference to Java.
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString releases the result's local reference. A null Java result comes back
				// as null despite the ! operator.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='biddingConstants']/method[@name='isBidder' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isBidder", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsBidder (string p0)
		{
			const string __id = "isBidder.(Ljava/lang/String;)Z";
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				// A primitive Java boolean comes back directly as a C# bool, so unlike the string
				// methods there is no result reference to release.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='biddingConstants']/method[@name='remoteNameFromBidderName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("remoteNameFromBidderName", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string RemoteNameFromBidderName (string p0)
		{
			const string __id = "remoteNameFromBidderName.(Ljava/lang/String;)Ljava/lang/String;";
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

	}
}
