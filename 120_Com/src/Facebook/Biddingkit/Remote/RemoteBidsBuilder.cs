/*
 * Gives managed code access to three protected static Java helpers. One builds an auction result
 * from an HTTP response, and two read parts of a JSON response. Get takes the response and a long
 * and returns a RemoteAuctionResult, ParseBidResponse returns a list of RemoteBid, and
 * ParseNotificationDataResponse returns a string. All three pass their arguments as JNI values,
 * call the Java static method by name and signature, and wrap the returned local reference,
 * keeping argument wrappers alive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

using Com.Facebook.Biddingkit.Bidders;
using Com.Facebook.Biddingkit.Http.Client;

namespace Com.Facebook.Biddingkit.Remote {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidsBuilder']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/remote/RemoteBidsBuilder", DoNotGenerateAcw=true)]
	public partial class RemoteBidsBuilder : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the Java class. All three static calls below resolve their Java methods
		/// through its StaticMethods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/remote/RemoteBidsBuilder", typeof (RemoteBidsBuilder));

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
		protected RemoteBidsBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidsBuilder']/method[@name='get' and count(parameter)=2 and parameter[1][@type='com.facebook.biddingkit.http.client.HttpResponse'] and parameter[2][@type='long']]"
		[Register ("get", "(Lcom/facebook/biddingkit/http/client/HttpResponse;J)Lcom/facebook/biddingkit/remote/RemoteAuctionResult;", "")]
		protected static unsafe global::Com.Facebook.Biddingkit.Remote.RemoteAuctionResult Get (global::Com.Facebook.Biddingkit.Http.Client.HttpResponse p0, long p1)
		{
			// Arguments follow the signature (HttpResponse;J) in order: the response handle, or
			// zero when null, and then the long, passed by value as a JNI jlong.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("get.(Lcom/facebook/biddingkit/http/client/HttpResponse;J)Lcom/facebook/biddingkit/remote/RemoteAuctionResult;", __args);
				// The wrapper takes ownership of the returned local reference. A null Java result
				// gives null.
				return global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Remote.RemoteAuctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// No references are allocated in this method, so finally only keeps the response
				// wrapper alive until Java returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidsBuilder']/method[@name='parseBidResponse' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("parseBidResponse", "(Lorg/json/JSONObject;)Ljava/util/List;", "")]
		protected static unsafe global::System.Collections.Generic.IList<global::Com.Facebook.Biddingkit.Remote.RemoteBid> ParseBidResponse (global::Org.Json.JSONObject p0)
		{
			// The JSONObject is cast to Java.Lang.Object to read its Handle. A null object becomes
			// a zero handle that Java receives as null.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parseBidResponse.(Lorg/json/JSONObject;)Ljava/util/List;", __args);
				// FromJniHandle takes over the returned java.util.List reference and wraps it as a
				// managed IList of RemoteBid. A null list gives null.
				return global::Android.Runtime.JavaList<Com.Facebook.Biddingkit.Remote.RemoteBid>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidsBuilder']/method[@name='parseNotificationDataResponse' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("parseNotificationDataResponse", "(Lorg/json/JSONObject;)Ljava/lang/String;", "")]
		protected static unsafe string ParseNotificationDataResponse (global::Org.Json.JSONObject p0)
		{
			// Same argument handling as ParseBidResponse, but the Java method returns a String
			// instead of a list.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parseNotificationDataResponse.(Lorg/json/JSONObject;)Ljava/lang/String;", __args);
				// GetString copies the Java string and frees the returned local reference. A null
				// Java string gives null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
