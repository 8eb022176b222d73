/*
 * Wraps a static Java method that returns a string: Get calls it with no arguments and converts
 * the result into a managed string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Utils {
	/// <java-name>
	/// com/facebook/biddingkit/utils/RandomString
	/// </java-name>
	[global::Android.Runtime.Register ("com/facebook/biddingkit/utils/RandomString", DoNotGenerateAcw=true)]
	public class RandomString : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.utils']/class[@name='RandomString']/method[@name='get' and count(parameter)=0]"
		[Register ("get", "()Ljava/lang/String;", "")]
		public static unsafe string? Get ()
		{
			const string __id = "get.()Ljava/lang/String;";
			// The argument pointer is null because the Java method takes no parameters, and the
			// method ID is cached in _members under this key.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Copies the Java string into a managed one and releases the local reference, and a
			// Java null gives null.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/utils/RandomString", typeof (RandomString));

		internal static new nint class_ref {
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
		/// Lets the runtime wrap an existing Java instance of this class.
		/// </summary>
		protected RandomString (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
