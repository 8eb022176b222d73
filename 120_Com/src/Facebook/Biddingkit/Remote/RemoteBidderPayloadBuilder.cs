/*
 * Wraps a Java class whose one shown member, the static GetPayload, turns a RemoteBidder.Builder
 * into an org.json JSONObject by calling the Java static method over JNI. GetPayload is protected,
 * so from managed code only this class and its subclasses can call it.
 */
using System;
using Android.Runtime;
using Java.Interop;

using Com.Facebook.Biddingkit.Bidders;
using Com.Facebook.Biddingkit.Http.Client;

namespace Com.Facebook.Biddingkit.Remote {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidderPayloadBuilder']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/remote/RemoteBidderPayloadBuilder", DoNotGenerateAcw=true)]
	public partial class RemoteBidderPayloadBuilder : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the Java class. Static calls go through its StaticMethods, keyed by
		/// name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/remote/RemoteBidderPayloadBuilder", typeof (RemoteBidderPayloadBuilder));

		internal static new IntPtr class_ref {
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
		/// Wraps an existing Java object. The transfer value decides whether the wrapper owns
		/// javaReference.
		/// </summary>
		protected RemoteBidderPayloadBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidderPayloadBuilder']/method[@name='getPayload' and count(parameter)=1 and parameter[1][@type='com.facebook.biddingkit.remote.RemoteBidder.Builder']]"
		[Register ("getPayload", "(Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;)Lorg/json/JSONObject;", "")]
		protected static unsafe global::Org.Json.JSONObject GetPayload (global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder p0)
		{
			// A null builder is passed as a zero handle, so Java receives null. No local reference
			// is created here, so finally only needs KeepAlive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPayload.(Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;)Lorg/json/JSONObject;", __args);
				// The JSONObject wrapper takes ownership of the returned local reference. A null
				// result gives null.
				return global::Java.Lang.Object.GetObject<Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the builder wrapper reachable until Java has finished with its handle.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
