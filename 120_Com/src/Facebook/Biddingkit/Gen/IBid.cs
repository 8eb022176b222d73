/*
 * Declares IBid, the .NET view of a Java Bid interface with three getters, and IBidInvoker, which
 * wraps a Java object implementing it. Calls from .NET go through the invoker: its constructor
 * checks the object's class and keeps a global reference to that class, and each property looks up
 * its Java method ID on first use. Calls from Java into a .NET implementation take the other path,
 * through the static handler methods named in each Register attribute, which wrap native__this and
 * return the managed property's value.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.facebook.biddingkit.gen']/interface[@name='Bid']"
	[Register ("com/facebook/biddingkit/gen/Bid", "", "Com.Facebook.Biddingkit.Gen.IBidInvoker")]
	public partial interface IBid : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/interface[@name='Bid']/method[@name='getBidderName' and count(parameter)=0]"
		[Register ("getBidderName", "()Ljava/lang/String;", "GetGetBidderNameHandler:Com.Facebook.Biddingkit.Gen.IBidInvoker, cylazo")]
		string BidderName { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/interface[@name='Bid']/method[@name='getPayload' and count(parameter)=0]"
		[Register ("getPayload", "()Ljava/lang/String;", "GetGetPayloadHandler:Com.Facebook.Biddingkit.Gen.IBidInvoker, cylazo")]
		string Payload { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/interface[@name='Bid']/method[@name='getPrice' and count(parameter)=0]"
		[Register ("getPrice", "()D", "GetGetPriceHandler:Com.Facebook.Biddingkit.Gen.IBidInvoker, cylazo")]
		double Price { get; }

	}

	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/Bid", DoNotGenerateAcw=true)]
	internal class IBidInvoker : global::Java.Lang.Object, IBid {
		/// <summary>
		/// The java_class_ref read from this table serves the instance check in Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/Bid", typeof (IBidInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete Java class captured in the constructor rather than the interface
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Holds a global reference to the wrapped object's own class. It is set in the
		/// constructor, released in Dispose and zero after disposal.
		/// </summary>
		IntPtr class_ref;

		public static IBid GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBid> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This runs before the base constructor, so an object not implementing Bid throws
			// InvalidCastException naming its actual class, and no wrapper is made.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.facebook.biddingkit.gen.Bid"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference before the base disposes the object. Zeroing it
			// makes a second Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBidInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only in the current native frame. It
			// is therefore promoted to a global reference for the wrapper's lifetime, and the
			// local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getBidderName;
#pragma warning disable 0169
		static Delegate GetGetBidderNameHandler ()
		{
			// The delegate is made once and kept in a static field, so it stays reachable while
			// Java holds a native pointer to it.
			if (cb_getBidderName == null)
				cb_getBidderName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBidderName);
			return cb_getBidderName;
		}

		static IntPtr n_GetBidderName (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI caller still owns native__this, and the lookup
			// yields the .NET object behind that Java reference.
			global::Com.Facebook.Biddingkit.Gen.IBid __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.IBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString gives Java a new local reference it owns, and a null BidderName gives Java
			// a null string.
			return JNIEnv.NewString (__this.BidderName);
		}
#pragma warning restore 0169

		IntPtr id_getBidderName;
		public unsafe string BidderName {
			get {
				// The method ID is looked up on the first read and cached per wrapper against
				// class_ref, so the constructor must have set class_ref first.
				if (id_getBidderName == IntPtr.Zero)
					id_getBidderName = JNIEnv.GetMethodID (class_ref, "getBidderName", "()Ljava/lang/String;");
				try {
					// CallObjectMethod returns a local string reference that GetString converts
					// and frees.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBidderName), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate? cb_getPayload;
#pragma warning disable 0169
		static Delegate GetGetPayloadHandler ()
		{
			if (cb_getPayload == null)
				cb_getPayload = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPayload);
			return cb_getPayload;
		}

		static IntPtr n_GetPayload (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Gen.IBid __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.IBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Payload);
		}
#pragma warning restore 0169

		IntPtr id_getPayload;
		public unsafe string Payload {
			get {
				if (id_getPayload == IntPtr.Zero)
					id_getPayload = JNIEnv.GetMethodID (class_ref, "getPayload", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPayload), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate? cb_getPrice;
#pragma warning disable 0169
		static Delegate GetGetPriceHandler ()
		{
			if (cb_getPrice == null)
				cb_getPrice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetPrice);
			return cb_getPrice;
		}

		static double n_GetPrice (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Gen.IBid __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.IBid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A double passes through JNI by value, so unlike the string handlers no reference is
			// created.
			return __this.Price;
		}
#pragma warning restore 0169

		IntPtr id_getPrice;
		public unsafe double Price {
			get {
				if (id_getPrice == IntPtr.Zero)
					id_getPrice = JNIEnv.GetMethodID (class_ref, "getPrice", "()D");
				try {
					// CallDoubleMethod returns the Java double directly, leaving no reference to
					// release.
					return JNIEnv.CallDoubleMethod (((global::Java.Lang.Object) this).Handle, id_getPrice);
				} finally {
				}
			}
		}

	}
}
