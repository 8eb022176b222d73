/*
 * Exposes a Java bidder class and its nested Builder class to .NET code on Android through JNI.
 * Each managed member forwards to the matching Java method or field through a per-class member
 * table, turning strings and objects into JNI local references and releasing them once the call
 * returns. In the other direction, each overridable member has a lazily created delegate and a
 * static native entry point, so that when Java calls that method on an object whose managed
 * subclass overrides it, the managed override runs. In the shown code, the only public way to get
 * a new instance is the Builder constructor, optionally adjusted through its setters, followed by
 * Build, which returns the bidder as an IBidder.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Facebook.Bidder {
	/// <summary>
	/// Binds this type to the existing Java class of the given JNI name; DoNotGenerateAcw=true
	/// means no Java wrapper class is produced for this type itself, because the Java class already
	/// exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/facebook/biddingkit/facebook/bidder/FacebookBidder", DoNotGenerateAcw=true)]
	public class FacebookBidder : global::Java.Lang.Object, global::Com.Facebook.Biddingkit.Bidders.IBidder, global::Com.Facebook.Biddingkit.Bidders.IInternalAuctionBidderWithNotifier {

		/// <summary>
		/// Shared by all instances: it resolves the Java class once and caches method and field
		/// IDs, looked up by the "name.signature" strings that the members below pass in.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/facebook/bidder/FacebookBidder", typeof (FacebookBidder));

		/// <summary>
		/// Raw JNI class handle of the bound Java class; it hides the base class's member of the
		/// same name so that code in this assembly gets this class rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this table is what makes the instance-call helpers look up IDs on this Java
		/// class rather than on a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType identify the Java class and managed type this wrapper
		/// declares; the call helpers compare an instance's runtime type against them to choose
		/// between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from Java; transfer
		/// says whether the wrapper takes over the incoming reference or makes its own.
		/// </summary>
		protected FacebookBidder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Callback delegate cache; it stays null until the runtime first asks for the handler
		/// below.
		/// </summary>
		static Delegate cb_getBidderName;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on BidderName, so the runtime
		/// calls it when it registers natives for a managed subclass that overrides the property;
		/// the delegate is built on the first call and the same one is returned after that.
		/// </summary>
		static Delegate GetGetBidderNameHandler ()
		{
			if (cb_getBidderName == null)
				cb_getBidderName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBidderName);
			return cb_getBidderName;
		}

		/// <summary>
		/// Native entry point that Java reaches: it finds the managed peer for the Java "this"
		/// without taking ownership (Java still owns that reference), reads the virtual property so
		/// any override runs, and returns the text as a new Java string reference.
		/// </summary>
		static IntPtr n_GetBidderName (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<FacebookBidder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BidderName);
		}
#pragma warning restore 0169

		public virtual unsafe string BidderName {
			[Register ("getBidderName", "()Ljava/lang/String;", "GetGetBidderNameHandler")]
			get {
				const string __id = "getBidderName.()Ljava/lang/String;";
				
				// The argument pointer is null because getBidderName takes no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the wrapper take over the returned local reference: it
				// copies the text into a .NET string and deletes the reference, and a Java null
				// becomes a C# null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDefaultInternalNotifier_Ljava_lang_String_;
		/// <summary>
		/// The handler name is empty because a static method cannot be overridden, so Java never
		/// needs to call back into managed code for it.
		/// </summary>
		[Register ("getDefaultInternalNotifier", "(Ljava/lang/String;)Lcom/facebook/biddingkit/bidders/Notifier;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Bidders.INotifier GetDefaultInternalNotifier (string p0)
		{
			// Creates a JNI local reference to a new Java string, which must be freed by hand; a
			// null argument gives a zero handle and reaches Java as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The argument block lives on the stack, with one slot for each parameter in the
				// Java signature, in the same order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The returned local reference goes to GetObject, which takes it over and hands
				// back an INotifier wrapper, or null when Java returned null.
				global::Com.Facebook.Biddingkit.Bidders.INotifier __result = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Bidders.INotifier> (_members.StaticMethods.InvokeObjectMethod ("getDefaultInternalNotifier.(Ljava/lang/String;)Lcom/facebook/biddingkit/bidders/Notifier;", __args).Handle, JniHandleOwnership.TransferLocalRef);
				return __result;
			} finally {
				// The finally block frees the string reference even when the Java call throws, so
				// repeated calls within one native frame do not pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate cache for getPayload, filled the first time its handler is requested.
		/// </summary>
		static Delegate cb_getPayload_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPayload_Ljava_lang_String_Handler ()
		{
			if (cb_getPayload_Ljava_lang_String_ == null)
				cb_getPayload_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetPayload_Ljava_lang_String_);
			return cb_getPayload_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for getPayload: the peer and the string argument are read without
		/// taking ownership, the virtual GetPayload runs, and the JSONObject result goes back as a
		/// new local reference (zero for null).
		/// </summary>
		static IntPtr n_GetPayload_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject __ret = __this.GetPayload (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// A subclass override of this method is also what Java reaches through the handler named
		/// here.
		/// </summary>
		[Register ("getPayload", "(Ljava/lang/String;)Lorg/json/JSONObject;", "GetGetPayload_Ljava_lang_String_Handler")]
		public virtual unsafe global::Org.Json.JSONObject GetPayload (string p0)
		{
			const string __id = "getPayload.(Ljava/lang/String;)Lorg/json/JSONObject;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// InvokeVirtualObjectMethod makes a virtual Java call for an instance of exactly
				// this type, and a non-virtual one for a managed subclass, so that a subclass
				// override calling base.GetPayload does not loop back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The JSON object comes back as a wrapper that owns the returned reference; a Java
				// null gives null.
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate cache for notifyDisplayWinner.
		/// </summary>
		static Delegate cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetNotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_Handler ()
		{
			if (cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_ == null)
				cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_NotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_);
			return cb_notifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: the two strings are copied and the waterfall entry is wrapped as
		/// an IWaterfallEntry, all without taking over Java's references, and then the virtual
		/// NotifyDisplayWinner runs; nothing is returned.
		/// </summary>
		static void n_NotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry p1 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.NotifyDisplayWinner (p0, p1, p2);
		}
#pragma warning restore 0169

		[Register ("notifyDisplayWinner", "(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/WaterfallEntry;Ljava/lang/String;)V", "GetNotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_Handler")]
		public virtual unsafe void NotifyDisplayWinner (string p0, global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry p1, string p2)
		{
			// The lookup key is the Java method name joined to its JNI signature: three arguments
			// (a string, a WaterfallEntry and a string) and a void return.
			const string __id = "notifyDisplayWinner.(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/WaterfallEntry;Ljava/lang/String;)V";
			// Only the two strings need new local references; the entry already has a Java handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				// The entry is passed by its existing handle, so a non-null entry must derive from
				// Java.Lang.Object; a null entry is sent as a Java null.
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				// Java's notifyDisplayWinner returns void, so nothing is read back.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both string references are freed whether or not the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				// This keeps the entry's managed wrapper reachable until the Java call has
				// finished, so that it cannot be finalized and release the handle while Java still
				// uses it.
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Binds the static Java field NAME; nothing is cached on the managed side, so each get
		/// reads the field's current value from Java.
		/// </summary>
		[Register ("NAME")]
		public static string Name {
			get {
				const string __id = "NAME.Ljava/lang/String;";
				// The field value arrives as a local reference, which the next line takes over and
				// deletes after copying the text.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "NAME.Ljava/lang/String;";
				// A null value gives a zero handle, which stores a Java null in the field.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Once stored, the Java field holds its own reference to the string, so the
					// local one can be deleted straight after.
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Binds a protected Java instance field that holds a Builder; it is visible only to
		/// subclasses, and each access reads or writes Java's field directly.
		/// </summary>
		[Register ("mBidderData")]
		protected  global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder MBidderData {
			get {
				const string __id = "mBidderData.Lcom/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// GetObject returns a wrapper for the Builder held in the field, or null if the
				// field is empty.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mBidderData.Lcom/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder;";
				// ToLocalJniHandle creates a new local reference to the value's Java object, or a
				// zero handle for null.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The field keeps its own reference after SetValue, so this temporary one is
					// released.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Wraps the nested Java Builder class, which holds the settings a bidder is built from;
		/// its getters are protected virtual, so only subclasses read or override them, while the
		/// public members are the constructor, Build and the two setters.
		/// </summary>
		[Register ("com/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// A member table separate from the outer class's, keyed on the nested class's JNI
			/// name, so IDs for members with the same name in the two classes never get mixed up.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder", typeof (FacebookBidder.Builder));

			/// <summary>
			/// Hides the outer class's class_ref and returns the nested Java class's handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// These identify the nested class and its managed type for the same choice between
			/// virtual and non-virtual calls as in the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Builder object that already exists in Java, for example one returned by a
			/// setter.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Callback delegate cache for getAdFormat.
			/// </summary>
			static Delegate cb_getAdFormat;
#pragma warning disable 0169
			static Delegate GetGetAdFormatHandler ()
			{
				if (cb_getAdFormat == null)
					cb_getAdFormat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdFormat);
				return cb_getAdFormat;
			}

			static IntPtr n_GetAdFormat (IntPtr jnienv, IntPtr native__this)
			{
				// Unlike the string getters, the result is a Java object, so it is returned
				// through ToLocalJniHandle rather than as a new string.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AdFormat);
			}
#pragma warning restore 0169

			/// <summary>
			/// Read from Java on each access; the result is an ad-format wrapper, or null.
			/// </summary>
			protected virtual unsafe global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat AdFormat {
				[Register ("getAdFormat", "()Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;", "GetGetAdFormatHandler")]
				get {
					const string __id = "getAdFormat.()Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes over the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getAppId;
#pragma warning disable 0169
			static Delegate GetGetAppIdHandler ()
			{
				if (cb_getAppId == null)
					cb_getAppId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAppId);
				return cb_getAppId;
			}

			/// <summary>
			/// Same callback pattern as the other string getters: the peer is found without
			/// ownership and the property value is sent back as a new Java string.
			/// </summary>
			static IntPtr n_GetAppId (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AppId);
			}
#pragma warning restore 0169

			protected virtual unsafe string AppId {
				[Register ("getAppId", "()Ljava/lang/String;", "GetGetAppIdHandler")]
				get {
					const string __id = "getAppId.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the Java string and frees its local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getAuctionId;
#pragma warning disable 0169
			static Delegate GetGetAuctionIdHandler ()
			{
				if (cb_getAuctionId == null)
					cb_getAuctionId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuctionId);
				return cb_getAuctionId;
			}

			static IntPtr n_GetAuctionId (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AuctionId);
			}
#pragma warning restore 0169

			/// <summary>
			/// Like every getter here, the value is read from the Java object on each access rather
			/// than cached.
			/// </summary>
			protected virtual unsafe string AuctionId {
				[Register ("getAuctionId", "()Ljava/lang/String;", "GetGetAuctionIdHandler")]
				get {
					const string __id = "getAuctionId.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getAuctionType;
#pragma warning disable 0169
			static Delegate GetGetAuctionTypeHandler ()
			{
				if (cb_getAuctionType == null)
					cb_getAuctionType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuctionType);
				return cb_getAuctionType;
			}

			static IntPtr n_GetAuctionType (IntPtr jnienv, IntPtr native__this)
			{
				// An object result, so it uses ToLocalJniHandle and gives a zero handle for null.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AuctionType);
			}
#pragma warning restore 0169

			/// <summary>
			/// Returns the auction-type wrapper that Java reports, or null.
			/// </summary>
			protected virtual unsafe global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType AuctionType {
				[Register ("getAuctionType", "()Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;", "GetGetAuctionTypeHandler")]
				get {
					const string __id = "getAuctionType.()Lcom/facebook/biddingkit/gen/FBAdBidAuctionType;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FBAdBidAuctionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getBidToken;
#pragma warning disable 0169
			static Delegate GetGetBidTokenHandler ()
			{
				if (cb_getBidToken == null)
					cb_getBidToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBidToken);
				return cb_getBidToken;
			}

			static IntPtr n_GetBidToken (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BidToken);
			}
#pragma warning restore 0169

			/// <summary>
			/// Read from Java on each access; a Java null gives null.
			/// </summary>
			protected virtual unsafe string BidToken {
				[Register ("getBidToken", "()Ljava/lang/String;", "GetGetBidTokenHandler")]
				get {
					const string __id = "getBidToken.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getBiddingKitSource;
#pragma warning disable 0169
			static Delegate GetGetBiddingKitSourceHandler ()
			{
				if (cb_getBiddingKitSource == null)
					cb_getBiddingKitSource = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBiddingKitSource);
				return cb_getBiddingKitSource;
			}

			static IntPtr n_GetBiddingKitSource (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BiddingKitSource);
			}
#pragma warning restore 0169

			/// <summary>
			/// Read from Java on each access; a Java null gives null.
			/// </summary>
			protected virtual unsafe string BiddingKitSource {
				[Register ("getBiddingKitSource", "()Ljava/lang/String;", "GetGetBiddingKitSourceHandler")]
				get {
					const string __id = "getBiddingKitSource.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getCoppa;
#pragma warning disable 0169
			static Delegate GetGetCoppaHandler ()
			{
				if (cb_getCoppa == null)
					cb_getCoppa = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetCoppa);
				return cb_getCoppa;
			}

			/// <summary>
			/// Boolean callbacks return the value directly, because JNI booleans need no reference
			/// handling.
			/// </summary>
			static bool n_GetCoppa (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Coppa;
			}
#pragma warning restore 0169

			protected virtual unsafe bool Coppa {
				[Register ("getCoppa", "()Z", "GetGetCoppaHandler")]
				get {
					const string __id = "getCoppa.()Z";
					
					// InvokeVirtualBooleanMethod returns a plain bool, so there is no reference to
					// take over or free.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			static Delegate cb_getImpressionId;
#pragma warning disable 0169
			static Delegate GetGetImpressionIdHandler ()
			{
				if (cb_getImpressionId == null)
					cb_getImpressionId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetImpressionId);
				return cb_getImpressionId;
			}

			static IntPtr n_GetImpressionId (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ImpressionId);
			}
#pragma warning restore 0169

			/// <summary>
			/// Read from Java on each access; a Java null gives null.
			/// </summary>
			protected virtual unsafe string ImpressionId {
				[Register ("getImpressionId", "()Ljava/lang/String;", "GetGetImpressionIdHandler")]
				get {
					const string __id = "getImpressionId.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getLimitedDataUse;
#pragma warning disable 0169
			static Delegate GetGetLimitedDataUseHandler ()
			{
				if (cb_getLimitedDataUse == null)
					cb_getLimitedDataUse = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetLimitedDataUse);
				return cb_getLimitedDataUse;
			}

			static bool n_GetLimitedDataUse (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LimitedDataUse;
			}
#pragma warning restore 0169

			/// <summary>
			/// A plain Java boolean, read on each access.
			/// </summary>
			protected virtual unsafe bool LimitedDataUse {
				[Register ("getLimitedDataUse", "()Z", "GetGetLimitedDataUseHandler")]
				get {
					const string __id = "getLimitedDataUse.()Z";
					
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			static Delegate cb_getLmt;
#pragma warning disable 0169
			static Delegate GetGetLmtHandler ()
			{
				if (cb_getLmt == null)
					cb_getLmt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetLmt);
				return cb_getLmt;
			}

			static bool n_GetLmt (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Lmt;
			}
#pragma warning restore 0169

			/// <summary>
			/// A plain Java boolean, read on each access.
			/// </summary>
			protected virtual unsafe bool Lmt {
				[Register ("getLmt", "()Z", "GetGetLmtHandler")]
				get {
					const string __id = "getLmt.()Z";
					
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			static Delegate cb_getPlacementId;
#pragma warning disable 0169
			static Delegate GetGetPlacementIdHandler ()
			{
				if (cb_getPlacementId == null)
					cb_getPlacementId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPlacementId);
				return cb_getPlacementId;
			}

			static IntPtr n_GetPlacementId (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PlacementId);
			}
#pragma warning restore 0169

			/// <summary>
			/// Read from Java on each access; a Java null gives null.
			/// </summary>
			protected virtual unsafe string PlacementId {
				[Register ("getPlacementId", "()Ljava/lang/String;", "GetGetPlacementIdHandler")]
				get {
					const string __id = "getPlacementId.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getPlatformId;
#pragma warning disable 0169
			static Delegate GetGetPlatformIdHandler ()
			{
				if (cb_getPlatformId == null)
					cb_getPlatformId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPlatformId);
				return cb_getPlatformId;
			}

			static IntPtr n_GetPlatformId (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PlatformId);
			}
#pragma warning restore 0169

			/// <summary>
			/// Read from Java on each access; a Java null gives null.
			/// </summary>
			protected virtual unsafe string PlatformId {
				[Register ("getPlatformId", "()Ljava/lang/String;", "GetGetPlatformIdHandler")]
				get {
					const string __id = "getPlatformId.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getTestMode;
#pragma warning disable 0169
			static Delegate GetGetTestModeHandler ()
			{
				if (cb_getTestMode == null)
					cb_getTestMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetTestMode);
				return cb_getTestMode;
			}

			static bool n_GetTestMode (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TestMode;
			}
#pragma warning restore 0169

			/// <summary>
			/// Reads the flag that SetTestMode changes, from Java on each access.
			/// </summary>
			protected virtual unsafe bool TestMode {
				[Register ("getTestMode", "()Z", "GetGetTestModeHandler")]
				get {
					const string __id = "getTestMode.()Z";
					
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			static Delegate cb_getTimeoutMS;
#pragma warning disable 0169
			static Delegate GetGetTimeoutMSHandler ()
			{
				if (cb_getTimeoutMS == null)
					cb_getTimeoutMS = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTimeoutMS);
				return cb_getTimeoutMS;
			}

			/// <summary>
			/// An int callback; the value crosses JNI as is, with no conversion.
			/// </summary>
			static int n_GetTimeoutMS (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TimeoutMS;
			}
#pragma warning restore 0169

			protected virtual unsafe int TimeoutMS {
				[Register ("getTimeoutMS", "()I", "GetGetTimeoutMSHandler")]
				get {
					const string __id = "getTimeoutMS.()I";
					
					// Returns the Java int unchanged, whatever range Java allows.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}
			
			/// <summary>
			/// The only public constructor in the shown code; its four arguments follow the Java
			/// constructor's order: a string, a string, an ad format and a string.
			/// </summary>
			[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;Ljava/lang/String;)V", "")]
			public unsafe Builder(string p0, string p1, global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat p2, string p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor may already have attached a Java object, as it does when
				// Java creates the managed peer for an existing instance; in that case no second
				// Java object is made.
				if (Handle != IntPtr.Zero)
					return;
				
				// The three strings become local references freed in the finally block, while the
				// ad format is passed by its existing handle.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue (native_p0);
					__args [1] = new JniArgumentValue (native_p1);
					// A null ad format is passed as a Java null.
					__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					__args [3] = new JniArgumentValue (native_p3);
					// Passing GetType() makes Java build the class that matches the runtime type:
					// for Builder itself the object is built fully here, while for a managed
					// subclass it is only allocated, and its constructor runs in
					// FinishCreateInstance.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;Ljava/lang/String;)V", GetType (), __args);
					// The handle is attached before FinishCreateInstance so that, for a subclass,
					// any call Java makes to an overridden method during construction finds this
					// managed peer.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p3);
					// Keeps the ad-format wrapper reachable until Java has finished using its
					// handle.
					global::System.GC.KeepAlive (p2);
				}
			}

			/// <summary>
			/// Callback delegate cache for build.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Runs the virtual Build so that a subclass override answers Java, and returns the
				// bidder as a new local reference.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Builds the bidder on the Java side and returns it through the IBidder interface
			/// rather than as the concrete bidder class.
			/// </summary>
			[Register ("build", "()Lcom/facebook/biddingkit/bidders/Bidder;", "GetBuildHandler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Bidders.IBidder Build ()
			{
				const string __id = "build.()Lcom/facebook/biddingkit/bidders/Bidder;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject wraps the returned Java object as an IBidder, or gives null when Java
				// returned null.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Bidders.IBidder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_setAuctionId_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetAuctionId_Ljava_lang_String_Handler ()
			{
				if (cb_setAuctionId_Ljava_lang_String_ == null)
					cb_setAuctionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAuctionId_Ljava_lang_String_);
				return cb_setAuctionId_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for setAuctionId: the string is read without taking ownership,
			/// the virtual SetAuctionId runs, and the resulting Builder goes back to Java as a new
			/// local reference.
			/// </summary>
			static IntPtr n_SetAuctionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder __ret = __this.SetAuctionId (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Returns the Builder that Java returns, so calls can be chained.
			/// </summary>
			[Register ("setAuctionId", "(Ljava/lang/String;)Lcom/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder;", "GetSetAuctionId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder SetAuctionId (string p0)
			{
				const string __id = "setAuctionId.(Ljava/lang/String;)Lcom/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder;";
				// A null id reaches Java as a null string.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// If Java returns an object that already has a managed peer, GetObject gives
					// back that peer, not a new wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Callback delegate cache for setTestMode.
			/// </summary>
			static Delegate cb_setTestMode_Z;
#pragma warning disable 0169
			static Delegate GetSetTestMode_ZHandler ()
			{
				if (cb_setTestMode_Z == null)
					cb_setTestMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetTestMode_Z);
				return cb_setTestMode_Z;
			}

			/// <summary>
			/// The flag arrives as a bool, so only the peer lookup and the returned Builder
			/// reference need handling.
			/// </summary>
			static IntPtr n_SetTestMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTestMode (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Sets the flag that TestMode reads and returns the Builder that Java returns, for
			/// chaining.
			/// </summary>
			[Register ("setTestMode", "(Z)Lcom/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder;", "GetSetTestMode_ZHandler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder SetTestMode (bool p0)
			{
				const string __id = "setTestMode.(Z)Lcom/facebook/biddingkit/facebook/bidder/FacebookBidder$Builder;";
				
				// The bool goes straight into the argument slot; no local reference is created, so
				// this method needs no try/finally.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Facebook.Bidder.FacebookBidder.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
