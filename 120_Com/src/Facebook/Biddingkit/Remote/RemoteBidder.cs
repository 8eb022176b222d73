/*
 * Exposes a Java remote-bidder class and its nested builder to managed code by forwarding each
 * member over JNI to the Java object behind the wrapper. Managed-to-Java calls go through the
 * static _members table, which resolves a Java member from a name-and-signature string and invokes
 * it virtually, so a Java override is honoured. Java-to-managed calls arrive in the static n_*
 * callbacks, which find the managed peer and call its virtual C# member, so a managed subclass can
 * override it. Strings and lists are turned into local JNI references before a call and freed in
 * finally blocks. A Builder is configured through setters that each return a Builder, and Build
 * then yields an IBidder.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

using Com.Facebook.Biddingkit.Bidders;
using Com.Facebook.Biddingkit.Waterfall;
using Com.Facebook.Biddingkit.Auction;
using Java.IO;
using Org.Json;
using Java.Math;
using Java.Util;
using Java.Lang;


namespace Com.Facebook.Biddingkit.Remote {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/remote/RemoteBidder", DoNotGenerateAcw=true)]
	public partial class RemoteBidder : global::Java.Lang.Object, global::Com.Facebook.Biddingkit.Bidders.IBidder {


		// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder']/field[@name='mBidderData']"
		[Register ("mBidderData")]
		protected global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder MBidderData {
			// Reads the protected Java field mBidderData directly, without calling any Java
			// getter.
			get {
				// The id is the field name, a dot, then its JNI type descriptor. Here the type is
				// the nested class RemoteBidder$Builder. Both parts must match the Java field
				// exactly or the lookup fails.
				const string __id = "mBidderData.Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;";
				// TransferLocalRef hands the local reference returned by GetObjectValue to
				// GetObject, which takes ownership of it. A null field gives a zero handle and so
				// a null Builder.
				var __v = Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
				return __v;
			}
			set {
				const string __id = "mBidderData.Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;";
				// A new local reference is made so SetValue has a JNI handle to store. A null
				// value gives a zero handle, which stores null in the field.
				var native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Freed in finally so the local reference is released even if SetValue throws.
					// The Java field holds its own reference to the object and does not depend on
					// this one.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Member table for the Java class com/facebook/biddingkit/remote/RemoteBidder. Every field
		/// and method call in this class resolves its Java member through it, using the
		/// name-and-signature strings below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/remote/RemoteBidder", typeof (RemoteBidder));

		/// <summary>
		/// Handle of the Java class object itself, taken from the same member table, for code that
		/// needs the class rather than an instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overridden so that code in the Java.Lang.Object base resolves members against this
		/// class's table and not the base class's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These report the bound Java class and managed type to the Java.Lang.Object base, which
		/// can then tell this class apart from managed subclasses of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one. The transfer value says whether
		/// the wrapper takes ownership of javaReference. The runtime uses this constructor when a
		/// Java RemoteBidder first reaches managed code.
		/// </summary>
		protected RemoteBidder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getBidderName. It is built once on first
		/// request and reused afterwards.
		/// </summary>
		static Delegate cb_getBidderName;
		/// <summary>
		/// This method's name is the third argument of the Register attribute on BidderName.
		/// Renaming it breaks the link that lets Java calls reach a managed override.
		/// </summary>
		static Delegate GetGetBidderNameHandler ()
		{
			// Creation is lazy and not locked. Two threads may each build a delegate, but both
			// wrap the same method, so whichever assignment is kept behaves the same.
			if (cb_getBidderName == null)
				cb_getBidderName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBidderName);
			return cb_getBidderName;
		}

		/// <summary>
		/// Called from Java on an instance backed by a managed subclass. DoNotTransfer is used
		/// because native__this still belongs to the Java caller. The managed result is returned as
		/// a new local reference for the Java side to use.
		/// </summary>
		static IntPtr n_GetBidderName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Facebook.Biddingkit.Remote.RemoteBidder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BidderName);
		}

		/// <summary>
		/// Name reported by the Java getBidderName method. The getter invokes it virtually, so a
		/// Java subclass or a managed override decides the value.
		/// </summary>
		public virtual unsafe string BidderName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder']/method[@name='getBidderName' and count(parameter)=0]"
			[Register ("getBidderName", "()Ljava/lang/String;", "GetGetBidderNameHandler")]
			get {
				// For example, getBidderName.()Ljava/lang/String; means a method named
				// getBidderName that takes no parameters (empty parentheses) and returns
				// java.lang.String.
				const string __id = "getBidderName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed one and frees the returned local
				// reference. A null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_;
		/// <summary>
		/// Its name must match the third argument of the Register attribute on NotifyDisplayWinner,
		/// which is how the runtime finds it by reflection.
		/// </summary>
		static Delegate GetNotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_Handler ()
		{
			if (cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_ == null)
				cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_NotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_);
			return cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the three Java arguments to managed values without taking ownership, because
		/// the references belong to the calling Java frame. It then calls the virtual
		/// NotifyDisplayWinner, so a managed override runs.
		/// </summary>
		static void n_NotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Facebook.Biddingkit.Remote.RemoteBidder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The entry is looked up as the IWaterfallEntry interface. GetObject returns null for
			// a zero handle, so a null entry from Java arrives as null.
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry p1 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.NotifyDisplayWinner (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder']/method[@name='notifyDisplayWinner' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.facebook.biddingkit.waterfall.WaterfallEntry'] and parameter[3][@type='java.lang.String']]"
		[Register ("notifyDisplayWinner", "(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/WaterfallEntry;Ljava/lang/String;)V", "GetNotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_Handler")]
		public virtual unsafe void NotifyDisplayWinner (string p0, global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry p1, string p2)
		{
			// Forwards the call to Java notifyDisplayWinner with the argument types (String,
			// WaterfallEntry, String) and a void result, which is what the trailing V in the
			// signature means.
			const string __id = "notifyDisplayWinner.(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/WaterfallEntry;Ljava/lang/String;)V";
			// Each string becomes a new local reference that must be freed below. A null string
			// gives a zero handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// stackalloc puts the argument array on the stack, which is why the method is
				// marked unsafe. The slots must follow the signature order p0, p1, p2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 is passed through its existing handle rather than a new reference, so there
				// is nothing to free for it. A null entry becomes a zero handle.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed in finally so the local references do not pile up when the Java call
				// throws. A thread can hold only a limited number of local references.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				// Keeps p1's wrapper reachable until this point. This stops the collector from
				// releasing its handle while Java is still using the object.
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of requestBids. It is created on first use like the other
		/// handlers.
		/// </summary>
		static Delegate cb_requestBids_Ljava_lang_String_;
		static Delegate GetRequestBids_Ljava_lang_String_Handler ()
		{
			if (cb_requestBids_Ljava_lang_String_ == null)
				cb_requestBids_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RequestBids_Ljava_lang_String_);
			return cb_requestBids_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the managed RemoteAuctionResult to Java as a new local reference. A null result
		/// becomes a zero handle, which Java sees as null.
		/// </summary>
		static IntPtr n_RequestBids_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Remote.RemoteBidder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RequestBids (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder']/method[@name='requestBids' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("requestBids", "(Ljava/lang/String;)Lcom/facebook/biddingkit/remote/RemoteAuctionResult;", "GetRequestBids_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Facebook.Biddingkit.Remote.RemoteAuctionResult RequestBids (string p0)
		{
			// Calls Java requestBids with one string argument. The L…; return type tells JNI to
			// expect an object, which is wrapped as a RemoteAuctionResult.
			const string __id = "requestBids.(Ljava/lang/String;)Lcom/facebook/biddingkit/remote/RemoteAuctionResult;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef gives the returned local reference to the wrapper. A null Java
				// result yields a null RemoteAuctionResult.
				return global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Remote.RemoteAuctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the string reference made here is freed. The returned reference is owned by
				// the wrapper from the line above.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}

	public partial class RemoteBidder {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']"
		[global::Android.Runtime.Register ("com/facebook/biddingkit/remote/RemoteBidder$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Builder has its own member table because its Java name is the nested class
			/// RemoteBidder$Builder. Looking its members up in the outer table would search the
			/// wrong class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/remote/RemoteBidder$Builder", typeof (Builder));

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
			/// Wraps an existing Java Builder. It is used when Java returns a Builder that has no
			/// managed wrapper yet, for example from the setters below.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/constructor[@name='RemoteBidder.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A managed subclass may already have a handle when Java created the object first
				// and then activated this wrapper. In that case no second Java object is created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// ()V selects the Java constructor that takes no arguments.
				const string __id = "()V";
				// Passing the runtime type lets StartCreateInstance choose the Java class matching
				// a managed subclass, rather than always the plain Builder class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// SetHandle binds this wrapper to the new Java object and takes over the local
				// reference. FinishCreateInstance then completes construction using the same
				// no-argument signature.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Cached delegate for Java calls of getAuctionId on managed subclasses.
			/// </summary>
			static Delegate cb_getAuctionId;
			static Delegate GetGetAuctionIdHandler ()
			{
				if (cb_getAuctionId == null)
					cb_getAuctionId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuctionId);
				return cb_getAuctionId;
			}

			/// <summary>
			/// Converts the managed AuctionId back into a new Java string reference for the caller.
			/// A null value becomes a zero handle.
			/// </summary>
			static IntPtr n_GetAuctionId (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.AuctionId);
			}

			/// <summary>
			/// Cached delegate for Java calls of getAuctionUrlBase.
			/// </summary>
			static Delegate cb_getAuctionUrlBase;
			static Delegate GetGetAuctionUrlBaseHandler ()
			{
				if (cb_getAuctionUrlBase == null)
					cb_getAuctionUrlBase = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuctionUrlBase);
				return cb_getAuctionUrlBase;
			}

			/// <summary>
			/// Returns the managed AuctionUrlBase to Java as a new string reference.
			/// </summary>
			static IntPtr n_GetAuctionUrlBase (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.AuctionUrlBase);
			}

			/// <summary>
			/// Cached delegate for Java calls of getBidders.
			/// </summary>
			static Delegate cb_getBidders;
			static Delegate GetGetBiddersHandler ()
			{
				if (cb_getBidders == null)
					cb_getBidders = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBidders);
				return cb_getBidders;
			}

			/// <summary>
			/// The managed bidder list is turned into a java.util.List local reference for the Java
			/// caller. A null list gives a zero handle.
			/// </summary>
			static IntPtr n_GetBidders (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Facebook.Biddingkit.Bidders.IBidder>.ToLocalJniHandle (__this.Bidders);
			}

			/// <summary>
			/// Auction id held by the Java builder. The value is read fresh from Java on every
			/// access, and a null Java value gives null.
			/// </summary>
			public virtual unsafe string AuctionId {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='getAuctionId' and count(parameter)=0]"
				[Register ("getAuctionId", "()Ljava/lang/String;", "GetGetAuctionIdHandler")]
				get {
					const string __id = "getAuctionId.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Base URL held by the Java builder. Like AuctionId, it is re-read through JNI on
			/// every access and has no managed cache.
			/// </summary>
			public virtual unsafe string AuctionUrlBase {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='getAuctionUrlBase' and count(parameter)=0]"
				[Register ("getAuctionUrlBase", "()Ljava/lang/String;", "GetGetAuctionUrlBaseHandler")]
				get {
					const string __id = "getAuctionUrlBase.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Bidder list held by the Java builder, typed on the Java side as java.util.List of
			/// Bidder.
			/// </summary>
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Facebook.Biddingkit.Bidders.IBidder> Bidders {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='getBidders' and count(parameter)=0]"
				[Register ("getBidders", "()Ljava/util/List;", "GetGetBiddersHandler")]
				get {
					const string __id = "getBidders.()Ljava/util/List;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle takes over the returned local reference and wraps the Java
					// list as a managed IList of IBidder. A null list gives null.
					return global::Android.Runtime.JavaList<global::Com.Facebook.Biddingkit.Bidders.IBidder>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached delegate for Java calls of build.
			/// </summary>
			static Delegate cb_build;
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Calls the managed Build and returns its IBidder to Java as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/facebook/biddingkit/bidders/Bidder;", "GetBuildHandler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Bidders.IBidder Build ()
			{
				// The Java build method returns a Bidder, which is wrapped through the IBidder
				// interface. The concrete Java class is not known here, so an interface wrapper is
				// used.
				const string __id = "build.()Lcom/facebook/biddingkit/bidders/Bidder;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Bidders.IBidder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for Java calls of setAuctionId.
			/// </summary>
			static Delegate cb_setAuctionId_Ljava_lang_String_;
			static Delegate GetSetAuctionId_Ljava_lang_String_Handler ()
			{
				if (cb_setAuctionId_Ljava_lang_String_ == null)
					cb_setAuctionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAuctionId_Ljava_lang_String_);
				return cb_setAuctionId_Ljava_lang_String_;
			}

			/// <summary>
			/// The incoming string is converted without taking ownership, and the Builder returned
			/// by SetAuctionId goes back to Java as a new local reference.
			/// </summary>
			static IntPtr n_SetAuctionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetAuctionId (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='setAuctionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAuctionId", "(Ljava/lang/String;)Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;", "GetSetAuctionId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder SetAuctionId (string p0)
			{
				// Calls Java setAuctionId and wraps whatever Builder it returns, so callers can
				// chain the next setter on the result.
				const string __id = "setAuctionId.(Ljava/lang/String;)Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;";
				// A null id gives a zero handle, so Java receives null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for Java calls of setAuctionUrlBase.
			/// </summary>
			static Delegate cb_setAuctionUrlBase_Ljava_lang_String_;
			static Delegate GetSetAuctionUrlBase_Ljava_lang_String_Handler ()
			{
				if (cb_setAuctionUrlBase_Ljava_lang_String_ == null)
					cb_setAuctionUrlBase_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAuctionUrlBase_Ljava_lang_String_);
				return cb_setAuctionUrlBase_Ljava_lang_String_;
			}

			/// <summary>
			/// Same flow as the setAuctionId callback: convert the borrowed string, call the
			/// virtual setter, and return the resulting Builder as a local reference.
			/// </summary>
			static IntPtr n_SetAuctionUrlBase_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetAuctionUrlBase (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='setAuctionUrlBase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAuctionUrlBase", "(Ljava/lang/String;)Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;", "GetSetAuctionUrlBase_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder SetAuctionUrlBase (string p0)
			{
				// Calls Java setAuctionUrlBase and wraps the Builder it returns, which keeps the
				// setter chain going.
				const string __id = "setAuctionUrlBase.(Ljava/lang/String;)Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for Java calls of setBidders.
			/// </summary>
			static Delegate cb_setBidders_Ljava_util_List_;
			static Delegate GetSetBidders_Ljava_util_List_Handler ()
			{
				if (cb_setBidders_Ljava_util_List_ == null)
					cb_setBidders_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetBidders_Ljava_util_List_);
				return cb_setBidders_Ljava_util_List_;
			}

			/// <summary>
			/// The incoming Java list is wrapped without taking ownership, because the reference
			/// still belongs to the Java caller.
			/// </summary>
			static IntPtr n_SetBidders_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = global::Android.Runtime.JavaList<global::Com.Facebook.Biddingkit.Bidders.IBidder>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetBidders (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteBidder.Builder']/method[@name='setBidders' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.facebook.biddingkit.bidders.Bidder&gt;']]"
			[Register ("setBidders", "(Ljava/util/List;)Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;", "GetSetBidders_Ljava_util_List_Handler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder SetBidders (global::System.Collections.Generic.IList<global::Com.Facebook.Biddingkit.Bidders.IBidder> p0)
			{
				const string __id = "setBidders.(Ljava/util/List;)Lcom/facebook/biddingkit/remote/RemoteBidder$Builder;";
				// Turns p0 into a java.util.List local reference for the call. A null list gives a
				// zero handle.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Facebook.Biddingkit.Bidders.IBidder>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Remote.RemoteBidder.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the list reference made above, and then keeps p0 reachable until the
					// Java call has returned.
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
				}
			}

		} /* class RemoteBidder.Builder */
	} /* class RemoteBidder */
}
