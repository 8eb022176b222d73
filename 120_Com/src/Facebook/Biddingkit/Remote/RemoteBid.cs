/*
 * Wraps a Java bid object that implements `IBid`, exposing bidder name, currency, payload and
 * price as read-only properties. Each property getter calls the Java getter through JNI and copies
 * the string or double result back. A lazily built handler and an `n_` callback go with each
 * getter, so Java calls on a managed subclass reach the overriding property. The only constructor
 * that creates a Java object is protected and takes a JSONObject. Other code therefore gets
 * instances wrapped from existing Java objects, such as the elements of
 * `RemoteAuctionResult.Bids`, or through a subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Remote {
	/// <summary>
	/// <para>Represents a bid in the Remote Server SDK context </para>
	/// </summary>
	/// <java-name>com/facebook/biddingkit/remote/RemoteBid</java-name>
	[global::Android.Runtime.Register ("com/facebook/biddingkit/remote/RemoteBid", DoNotGenerateAcw=true)]
	public partial class RemoteBid : global::Java.Lang.Object, global::Com.Facebook.Biddingkit.Gen.IBid {
		/// <summary>
		/// This cache is shared by every getter and constructor below; lookups use the JNI class
		/// name and the exact method signatures.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/remote/RemoteBid", typeof (RemoteBid));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These overrides report this wrapper's Java class and managed type to the runtime's peer
		/// machinery.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java bid; the runtime uses this constructor when a Java object, such
		/// as a list element, first needs a managed peer.
		/// </summary>
		protected RemoteBid (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getBidderName;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first request and reused; the `Register` attribute on
		/// `BidderName` names this method.
		/// </summary>
		static Delegate GetGetBidderNameHandler ()
		{
			if (cb_getBidderName == null)
				cb_getBidderName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBidderName);
			return cb_getBidderName;
		}

		static IntPtr n_GetBidderName (IntPtr jnienv, IntPtr native__this)
		{
			// The caller keeps ownership of `native__this` (`DoNotTransfer`); the managed string
			// is copied into a new Java string local reference.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BidderName);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>The name of the bidder as reported by the server. </para>
		/// </summary>
		/// <java-name>getBidderName</java-name>
		public virtual unsafe string? BidderName {
			[global::Android.Runtime.Register ("getBidderName", "()Ljava/lang/String;", "GetGetBidderNameHandler")]
			get {
				const string __id = "getBidderName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string and releases its local reference; a null Java result
				// becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCurrency;
#pragma warning disable 0169
		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrency);
			return cb_getCurrency;
		}

		static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			// Same marshaling as for the bidder name: the overriding property's string goes back
			// to Java as a new local reference.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Currency);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>The currency of the bid that was reported by the server.</para>
		/// </summary>
		/// <java-name>getCurrency</java-name>
		public virtual unsafe string? Currency {
			[global::Android.Runtime.Register ("getCurrency", "()Ljava/lang/String;", "GetGetCurrencyHandler")]
			get {
				const string __id = "getCurrency.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPayload;
#pragma warning disable 0169
		static Delegate GetGetPayloadHandler ()
		{
			if (cb_getPayload == null)
				cb_getPayload = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPayload);
			return cb_getPayload;
		}

		static IntPtr n_GetPayload (IntPtr jnienv, IntPtr native__this)
		{
			// Same marshaling as for the other string properties, returning the managed Payload
			// value.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Payload);
		}
#pragma warning restore 0169

		/// <java-name>getPayload</java-name>
		public virtual unsafe string? Payload {
			[global::Android.Runtime.Register ("getPayload", "()Ljava/lang/String;", "GetGetPayloadHandler")]
			get {
				const string __id = "getPayload.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPrice;
#pragma warning disable 0169
		static Delegate GetGetPriceHandler ()
		{
			if (cb_getPrice == null)
				cb_getPrice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetPrice);
			return cb_getPrice;
		}

		static double n_GetPrice (IntPtr jnienv, IntPtr native__this)
		{
			// A double is returned directly, since a primitive needs no reference marshaling.
			return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Price;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>The price of the bid that was reported by the server.</para>
		/// </summary>
		/// <java-name>getPrice</java-name>
		public virtual unsafe double Price {
			[global::Android.Runtime.Register ("getPrice", "()D", "GetGetPriceHandler")]
			get {
				const string __id = "getPrice.()D";
				// The signature `()D` is a Java double, which maps straight to a C# double.
				return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath constructor reference path: /api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBid']/constructor[@name='RemoteBid' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
		protected unsafe RemoteBid (global::Org.Json.JSONObject? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this instance, so no new
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null JSONObject is passed as a null JNI reference. Otherwise its existing
				// handle is used as is, so no local reference is created and none has to be
				// deleted afterward.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// `StartCreateInstance` creates the object, or only allocates it for a managed
				// subclass. `SetHandle` binds it before `FinishCreateInstance` runs the Java
				// constructor in the subclass case.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/json/JSONObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/json/JSONObject;)V", this, __args);
			} finally {
				// Keeps `p0` and its Java reference alive while its raw handle sits in `__args`
				// during construction.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
