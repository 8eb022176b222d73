/*
 * Lets managed code use a Java object that implements the waterfall-entry interface through the
 * Bid, CPMCents and EntryName properties. Construction checks the Java type of the handle, then
 * keeps a global reference to the object's own runtime class. Each property looks up its method ID
 * on that class the first time and calls it on the wrapped handle. The static n_ methods go the
 * other way and let Java call into a managed implementation of the interface. Dispose releases the
 * class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Waterfall {
	/// <summary>
	/// <para> A WaterfallEntry is an entry on a waterfall. Each entry represents an adaptor (with no adaptor-params) and
	/// a placement id.</para>
	/// </summary>
	/// <java-name>
	/// com/facebook/biddingkit/waterfall/WaterfallEntry
	/// </java-name>
	[global::Android.Runtime.Register ("com/facebook/biddingkit/waterfall/WaterfallEntry", DoNotGenerateAcw=true)]
	internal class IWaterfallEntryInvoker : global::Java.Lang.Object, global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry {
		/// <summary>
		/// Global reference to the runtime class of the Java object. Method IDs are looked up on
		/// it, and ThresholdClass reports it.
		/// </summary>
		IntPtr class_ref;

		public static new global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so an object of the wrong Java type
		/// fails with InvalidCastException naming its actual class instead of being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.facebook.biddingkit.waterfall.WaterfallEntry"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Setting the field to zero after deletion means a second Dispose does not delete the
			// same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWaterfallEntryInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid in the current JNI
			// frame, so it is promoted to a global one and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/waterfall/WaterfallEntry", typeof (IWaterfallEntryInvoker));
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate? cb_getBid;
		static Delegate GetGetBidHandler ()
		{
			if (cb_getBid == null)
				cb_getBid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBid);
			return cb_getBid;
		}

		static IntPtr n_GetBid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the managed result for Java to own, or a null
			// handle if Bid is null.
			return JNIEnv.ToLocalJniHandle (__this.Bid);
		}

		IntPtr id_getBid;
		public global::Com.Facebook.Biddingkit.Gen.IBid? Bid {
			get {
				// The method ID is resolved on first access and reused. It is kept per instance
				// because class_ref is the object's own class.
				if (id_getBid == IntPtr.Zero)
					id_getBid = JNIEnv.GetMethodID (class_ref, "getBid", "()Lcom/facebook/biddingkit/gen/Bid;");
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.IBid> (JNIEnv.CallObjectMethod (Handle, id_getBid), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getCPMCents;
		static Delegate GetGetCPMCentsHandler ()
		{
			if (cb_getCPMCents == null)
				cb_getCPMCents = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetCPMCents);
			return cb_getCPMCents;
		}

		static double n_GetCPMCents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A double needs no marshalling and is returned as it is.
			return __this.CPMCents;
		}

		IntPtr id_getCPMCents;
		public double CPMCents {
			get {
				if (id_getCPMCents == IntPtr.Zero)
					id_getCPMCents = JNIEnv.GetMethodID (class_ref, "getCPMCents", "()D");
				return JNIEnv.CallDoubleMethod (Handle, id_getCPMCents);
			}
		}

		static Delegate? cb_getEntryName;
		static Delegate GetGetEntryNameHandler ()
		{
			if (cb_getEntryName == null)
				cb_getEntryName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEntryName);
			return cb_getEntryName;
		}

		static IntPtr n_GetEntryName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString makes a fresh Java string as a local reference handed back to the Java
			// caller.
			return JNIEnv.NewString (__this.EntryName);
		}

		IntPtr id_getEntryName;
		public string? EntryName {
			get {
				if (id_getEntryName == IntPtr.Zero)
					id_getEntryName = JNIEnv.GetMethodID (class_ref, "getEntryName", "()Ljava/lang/String;");
				// TransferLocalRef makes GetString free the returned reference after copying its
				// characters.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getEntryName), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
