/*
 * Lets managed code drive a Java object that implements the waterfall interface: copy it, list its
 * entries, and insert either a bid or an entry. As in the entry wrapper, the constructor checks
 * the Java type of the handle and holds the object's runtime class in a global reference. Each
 * method resolves its JNI method ID on that class the first time, then calls it on the wrapped
 * handle. The two Insert overloads differ only in parameter type, so each keeps its own method ID
 * resolved with its own signature. The n_ callbacks let Java reach a managed implementation of the
 * interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Waterfall {
	/// <summary>
	/// <para>A Waterfall is an object that defines a set of adapter+placementId combinations, and the order that they will 
	/// be attempted to load ads in. A waterfall is configured per-format, per-Developer, and is used to define the mapping from 
	/// "Network settings" to "Priority Rate" .</para>
	/// </summary>
	/// <java-name>
	/// com/facebook/biddingkit/waterfall/Waterfall
	/// </java-name>
	[global::Android.Runtime.Register ("com/facebook/biddingkit/waterfall/Waterfall", DoNotGenerateAcw=true)]
	internal class IWaterfallInvoker : global::Java.Lang.Object, global::Com.Facebook.Biddingkit.Waterfall.IWaterfall {
		/// <summary>
		/// Set in the constructor and cleared by Dispose, and every method ID below is resolved
		/// against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base lookup so a raw handle converts to the interface type, and transfer
		/// decides whether the result owns the reference.
		/// </summary>
		public static new global::Com.Facebook.Biddingkit.Waterfall.IWaterfall? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// java_class_ref is the interface class from _members, not the object's class, so any
			// implementing Java class passes the check.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.facebook.biddingkit.waterfall.Waterfall"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference before base cleanup, and setting it to zero
			// guards against a repeated Dispose.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWaterfallInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is only valid in this JNI frame, hence the global copy and
			// the immediate deletion of the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/waterfall/Waterfall", typeof (IWaterfallInvoker));
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete class of the wrapped object rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate? cb_createWaterfallCopy;
		static Delegate GetCreateWaterfallCopyHandler ()
		{
			// The delegate is created once and cached in its static field, and every handler below
			// follows the same pattern.
			if (cb_createWaterfallCopy == null)
				cb_createWaterfallCopy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateWaterfallCopy);
			return cb_createWaterfallCopy;
		}

		static IntPtr n_CreateWaterfallCopy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfall __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Called from Java: the managed copy is returned as a new local reference, or a null
			// handle when the copy is null.
			return JNIEnv.ToLocalJniHandle (__this.CreateWaterfallCopy ());
		}

		IntPtr id_createWaterfallCopy;
		public global::Com.Facebook.Biddingkit.Waterfall.IWaterfall CreateWaterfallCopy ()
		{
			if (id_createWaterfallCopy == IntPtr.Zero)
				id_createWaterfallCopy = JNIEnv.GetMethodID (class_ref, "createWaterfallCopy", "()Lcom/facebook/biddingkit/waterfall/Waterfall;");
			// TransferLocalRef gives the returned Java reference to the new wrapper, which is
			// typed as the interface.
			return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (JNIEnv.CallObjectMethod (Handle, id_createWaterfallCopy), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_entries;
		static Delegate GetEntriesHandler ()
		{
			if (cb_entries == null)
				cb_entries = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Entries);
			return cb_entries;
		}

		static IntPtr n_Entries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfall __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Entries ());
		}

		IntPtr id_entries;
		public global::Java.Lang.IIterable Entries ()
		{
			if (id_entries == IntPtr.Zero)
				id_entries = JNIEnv.GetMethodID (class_ref, "entries", "()Ljava/lang/Iterable;");
			// The result is the Java Iterable itself, not a managed collection, so iterating it
			// goes back through JNI.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (JNIEnv.CallObjectMethod (Handle, id_entries), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_insert_Lcom_facebook_biddingkit_gen_Bid_;
		static Delegate GetInsert_Lcom_facebook_biddingkit_gen_Bid_Handler ()
		{
			if (cb_insert_Lcom_facebook_biddingkit_gen_Bid_ == null)
				cb_insert_Lcom_facebook_biddingkit_gen_Bid_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Insert_Lcom_facebook_biddingkit_gen_Bid_);
			return cb_insert_Lcom_facebook_biddingkit_gen_Bid_;
		}

		static void n_Insert_Lcom_facebook_biddingkit_gen_Bid_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfall __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument handle belongs to the Java caller, so it is wrapped with DoNotTransfer,
			// and a null bid becomes null.
			global::Com.Facebook.Biddingkit.Gen.IBid? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.IBid> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Insert (p0);
		}

		IntPtr id_insert_Lcom_facebook_biddingkit_gen_Bid_;
		public unsafe void Insert (global::Com.Facebook.Biddingkit.Gen.IBid? p0)
		{
			if (id_insert_Lcom_facebook_biddingkit_gen_Bid_ == IntPtr.Zero)
				id_insert_Lcom_facebook_biddingkit_gen_Bid_ = JNIEnv.GetMethodID (class_ref, "insert", "(Lcom/facebook/biddingkit/gen/Bid;)V");
			// A null bid becomes a JNI null handle in the argument slot.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_insert_Lcom_facebook_biddingkit_gen_Bid_, __args);
		}

		static Delegate? cb_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_;
		static Delegate GetInsert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Handler ()
		{
			if (cb_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ == null)
				cb_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_);
			return cb_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_;
		}

		static void n_Insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfall __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same ownership rule as the bid callback: the entry handle stays owned by Java.
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Insert (p0);
		}

		IntPtr id_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_;
		public unsafe void Insert (global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry? p0)
		{
			if (id_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ == IntPtr.Zero)
				id_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ = JNIEnv.GetMethodID (class_ref, "insert", "(Lcom/facebook/biddingkit/waterfall/WaterfallEntry;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_insert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_, __args);
		}

	}
}
