/*
 * Makes a Java persistence repository usable from C# through JNI. Each public method passes its
 * arguments to the Java method of the same name through the shared _members lookup table. Any
 * object the Java method returns, usually a FutureResult, comes back wrapped as a managed peer.
 * Each method also has a static n_ entry point and a delegate that is built on first use, so that
 * Java can reach an override written in a managed subclass. The constructors create the Java
 * object and bind it to this peer before any other call can work. Two nested invoker classes wrap
 * Java implementations of the load and save callback interfaces so that managed code can call
 * them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Persistence
{ 
	/// <summary>
	/// Maps this managed type onto the Java class named in the attribute. DoNotGenerateAcw means no
	/// separate Java wrapper class is produced for this type, because the Java class already
	/// exists.
	/// </summary>
	[Register ("com/zenteza/warren/persistence/Repository", DoNotGenerateAcw = true)]
	public class Repository : Java.Lang.Object
	{
		/// <summary>
		/// Mirrors the Java constant VERSION for managed subclasses. Because a C# const is copied
		/// into callers at compile time, the value has to match the Java side by hand.
		/// </summary>
		[Register ("VERSION")]
		protected const int Version = 6;

		/// <summary>
		/// Each cb_ field holds one delegate that its Get...Handler method builds on first request
		/// and reuses afterwards. These delegates are used only when Java calls into a managed
		/// override.
		/// </summary>
		static Delegate cb_getValidPlacementIds;
		static Delegate cb_clearAllData;
		static Delegate cb_delete_Ljava_lang_Object_;
		static Delegate cb_deleteAdvertisement_Ljava_lang_String_;
		static Delegate cb_findAdsForPlacement_Ljava_lang_String_;
		static Delegate cb_getAdvertisementAssetDirectory_Ljava_lang_String_;
		static Delegate cb_getAvailableBidTokens_I;
		static Delegate cb_getVisionAggregationData_JILjava_lang_String_;
		static Delegate cb_getVisionAggregationInfo_J;
		static Delegate cb_init;
		static Delegate cb_load_Ljava_lang_String_Ljava_lang_Class_;
		static Delegate cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_;
		static Delegate cb_loadAll_Ljava_lang_Class_;
		static Delegate cb_save_Ljava_lang_Object_;
		static Delegate cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_;
		static Delegate cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Z;
		static Delegate cb_setMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_;
		static Delegate cb_trimVisionData_I;
		static Delegate cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II;

		/// <summary>
		/// Lookup table for the Java class. It resolves and caches field IDs and method IDs by
		/// "name.signature" keys, and every field access and method call in this class goes through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/persistence/Repository", typeof (Repository));

		/// <summary>
		/// Reads and writes the Java field dbHelper directly rather than through a Java method, so
		/// no Java logic runs when the property is used.
		/// </summary>
		[Register ("dbHelper")]
		protected DatabaseHelper DbHelper {
			get {
				// The key joins the field name and its JNI type signature. If it does not match
				// the Java field exactly, the lookup fails at run time.
				var __v = _members.InstanceFields.GetObjectValue ("dbHelper.Lcom/zenteza/warren/persistence/DatabaseHelper;", this);
				// TransferLocalRef lets the returned peer take over the local reference produced
				// by the field read and release it.
				return Java.Lang.Object.GetObject<DatabaseHelper> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A fresh local reference is made for the value, so its own handle is left
				// untouched. The finally block below deletes this copy.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The reference is wrapped with type Invalid, so the wrapper does not try to
					// own or free it. The finally block does that instead.
					_members.InstanceFields.SetValue ("dbHelper.Lcom/zenteza/warren/persistence/DatabaseHelper;", this, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					// Runs even if the set throws, so local references do not build up in the
					// current JNI frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Raw handle of the Java class object held by _members, for code that needs to pass the
		/// class itself to JNI.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this binding stands for. That lets it tell an instance of exactly this type apart from
		/// an instance of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer states whether
		/// this peer now owns the reference it was given.
		/// </summary>
		protected Repository (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds a new Java repository from a context, a designer and two executor services. The
		/// attribute ties this constructor to the Java constructor with exactly this signature.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Lcom/zenteza/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;)V", "")]
		public unsafe Repository (Android.Content.Context context, IDesigner designer, Java.Util.Concurrent.IExecutorService ioExecutor, Java.Util.Concurrent.IExecutorService uiExecutor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Lcom/zenteza/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;)V";

			// A nonzero Handle means a Java object is already bound to this peer, as when Java
			// constructed the object first and then created the managed peer. In that case no
			// second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument array lives on the stack only for this call. Each reference
				// argument is passed by its existing handle, and a null argument becomes a zero
				// handle, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
				__args [1] = new JniArgumentValue (designer == null ? IntPtr.Zero : ((Java.Lang.Object)designer).Handle);
				__args [2] = new JniArgumentValue (ioExecutor == null ? IntPtr.Zero : ((Java.Lang.Object)ioExecutor).Handle);
				__args [3] = new JniArgumentValue (uiExecutor == null ? IntPtr.Zero : ((Java.Lang.Object)uiExecutor).Handle);
				// GetType() is passed rather than typeof(Repository) so that a managed subclass is
				// created as its own Java type. SetHandle must run between StartCreateInstance and
				// FinishCreateInstance, so the peer is bound before construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// KeepAlive keeps each argument's managed peer reachable until the JNI work is
				// done. Without it, the collector could finalize a peer and release a handle that
				// was just passed to Java.
				GC.KeepAlive (context);
				GC.KeepAlive (designer);
				GC.KeepAlive (ioExecutor);
				GC.KeepAlive (uiExecutor);
			}
		}

		/// <summary>
		/// Works the same way as the four-argument constructor, with an extra int version passed
		/// straight to the matching Java constructor.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Lcom/zenteza/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;I)V", "")]
		public unsafe Repository (Android.Content.Context context, IDesigner designer, Java.Util.Concurrent.IExecutorService ioExecutor, Java.Util.Concurrent.IExecutorService uiExecutor, int version)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Lcom/zenteza/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;I)V";

			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
				__args [1] = new JniArgumentValue (designer == null ? IntPtr.Zero : ((Java.Lang.Object)designer).Handle);
				__args [2] = new JniArgumentValue (ioExecutor == null ? IntPtr.Zero : ((Java.Lang.Object)ioExecutor).Handle);
				__args [3] = new JniArgumentValue (uiExecutor == null ? IntPtr.Zero : ((Java.Lang.Object)uiExecutor).Handle);
				// A primitive int is copied by value into its slot, so nothing about it needs
				// cleaning up in the finally block.
				__args [4] = new JniArgumentValue (version);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (designer);
				GC.KeepAlive (ioExecutor);
				GC.KeepAlive (uiExecutor);
			}
		}

		/// <summary>
		/// Returns the delegate that the runtime registers as Java's native implementation of
		/// getValidPlacementIds when a managed subclass overrides ValidPlacementIds.
		/// </summary>
		static Delegate GetGetValidPlacementIdsHandler ()
		{
			if (cb_getValidPlacementIds == null)
				cb_getValidPlacementIds = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PP_L (n_GetValidPlacementIds));
			return cb_getValidPlacementIds;
		}

		/// <summary>
		/// Runs when Java calls getValidPlacementIds on an object with a managed override. It finds
		/// the managed peer for the Java this and reads the virtual property, so the override
		/// supplies the answer.
		/// </summary>
		static IntPtr n_GetValidPlacementIds (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the incoming reference belongs to the calling JNI
			// frame, not to the peer.
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result goes back to Java as a new local reference, which the Java caller then
			// holds.
			return JNIEnv.ToLocalJniHandle (__this.ValidPlacementIds);
		}

		/// <summary>
		/// Calls Java getValidPlacementIds. The call is dispatched virtually on the Java object, so
		/// an override in a Java subclass also runs.
		/// </summary>
		public virtual unsafe FutureResult ValidPlacementIds {
			[Register ("getValidPlacementIds", "()Lcom/zenteza/warren/persistence/FutureResult;", "GetGetValidPlacementIdsHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getValidPlacementIds.()Lcom/zenteza/warren/persistence/FutureResult;", this, null);
				return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetClearAllDataHandler ()
		{
			if (cb_clearAllData == null)
				cb_clearAllData = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PP_V (n_ClearAllData));
			return cb_clearAllData;
		}

		/// <summary>
		/// Java-to-managed entry for clearAllData. It looks up the peer the same way as
		/// n_GetValidPlacementIds, and there are no arguments or result to convert.
		/// </summary>
		static void n_ClearAllData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearAllData ();
		}

		/// <summary>
		/// Calls Java clearAllData with no arguments. What is removed is decided entirely by the
		/// Java implementation.
		/// </summary>
		[Register ("clearAllData", "()V", "GetClearAllDataHandler")]
		public virtual unsafe void ClearAllData ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearAllData.()V", this, null);
		}

		static Delegate GetDelete_Ljava_lang_Object_Handler ()
		{
			if (cb_delete_Ljava_lang_Object_ == null)
				cb_delete_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_V (n_Delete_Ljava_lang_Object_));
			return cb_delete_Ljava_lang_Object_;
		}

		/// <summary>
		/// Both this and the argument are looked up without taking ownership. r is wrapped as a
		/// plain Java object because the Java method is generic in T.
		/// </summary>
		static void n_Delete_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_r)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var r = Java.Lang.Object.GetObject<Java.Lang.Object> (native_r, JniHandleOwnership.DoNotTransfer);
			__this.Delete (r);
		}

		/// <summary>
		/// The Java type parameter T is erased to Object, so any Java object can be passed here.
		/// Any check on its type is made on the Java side.
		/// </summary>
		[Register ("delete", "(Ljava/lang/Object;)V", "GetDelete_Ljava_lang_Object_Handler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe void Delete (Java.Lang.Object r)
		{
			// A new local reference is made for r and deleted in finally, which leaves r's own
			// handle untouched.
			IntPtr native_r = JNIEnv.ToLocalJniHandle (r);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_r);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("delete.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_r);
				GC.KeepAlive (r);
			}
		}

		static Delegate GetDeleteAdvertisement_Ljava_lang_String_Handler ()
		{
			if (cb_deleteAdvertisement_Ljava_lang_String_ == null)
				cb_deleteAdvertisement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_V (n_DeleteAdvertisement_Ljava_lang_String_));
			return cb_deleteAdvertisement_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string to a managed string before calling the virtual method.
		/// DoNotTransfer leaves the string reference with the caller.
		/// </summary>
		static void n_DeleteAdvertisement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_advertisementId)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var advertisementId = JNIEnv.GetString (native_advertisementId, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAdvertisement (advertisementId);
		}

		[Register ("deleteAdvertisement", "(Ljava/lang/String;)V", "GetDeleteAdvertisement_Ljava_lang_String_Handler")]
		public virtual unsafe void DeleteAdvertisement (string advertisementId)
		{
			// NewString copies the managed string into a new Java string local reference. That
			// reference is freed in finally after the call.
			IntPtr native_advertisementId = JNIEnv.NewString (advertisementId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_advertisementId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("deleteAdvertisement.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_advertisementId);
			}
		}

		static Delegate GetFindAdsForPlacement_Ljava_lang_String_Handler ()
		{
			if (cb_findAdsForPlacement_Ljava_lang_String_ == null)
				cb_findAdsForPlacement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_L (n_FindAdsForPlacement_Ljava_lang_String_));
			return cb_findAdsForPlacement_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for findAdsForPlacement. The placement id becomes a managed
		/// string, and the override's FutureResult is returned to Java as a new local reference.
		/// </summary>
		static IntPtr n_FindAdsForPlacement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_placementId)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var placementId = JNIEnv.GetString (native_placementId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FindAdsForPlacement (placementId));
		}

		/// <summary>
		/// Asks Java for the ads stored for one placement. The answer arrives as a FutureResult
		/// object rather than as a direct collection.
		/// </summary>
		[Register ("findAdsForPlacement", "(Ljava/lang/String;)Lcom/zenteza/warren/persistence/FutureResult;", "GetFindAdsForPlacement_Ljava_lang_String_Handler")]
		public virtual unsafe FutureResult FindAdsForPlacement (string placementId)
		{
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_placementId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("findAdsForPlacement.(Ljava/lang/String;)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
				// Ownership of the local reference returned by the call moves to the FutureResult
				// peer, which releases it.
				return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_placementId);
			}
		}

		static Delegate GetGetAdvertisementAssetDirectory_Ljava_lang_String_Handler ()
		{
			if (cb_getAdvertisementAssetDirectory_Ljava_lang_String_ == null)
				cb_getAdvertisementAssetDirectory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_L (n_GetAdvertisementAssetDirectory_Ljava_lang_String_));
			return cb_getAdvertisementAssetDirectory_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for getAdvertisementAssetDirectory. Only the id string needs
		/// converting before the override is called.
		/// </summary>
		static IntPtr n_GetAdvertisementAssetDirectory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAdvertisementAssetDirectory (id));
		}

		/// <summary>
		/// Passes the id to Java and returns Java's FutureResult as is. The directory lookup itself
		/// happens in Java.
		/// </summary>
		[Register ("getAdvertisementAssetDirectory", "(Ljava/lang/String;)Lcom/zenteza/warren/persistence/FutureResult;", "GetGetAdvertisementAssetDirectory_Ljava_lang_String_Handler")]
		public virtual unsafe FutureResult GetAdvertisementAssetDirectory (string id)
		{
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAdvertisementAssetDirectory.(Ljava/lang/String;)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
				return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		static Delegate GetGetAvailableBidTokens_IHandler ()
		{
			if (cb_getAvailableBidTokens_I == null)
				cb_getAvailableBidTokens_I = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPI_L (n_GetAvailableBidTokens_I));
			return cb_getAvailableBidTokens_I;
		}

		/// <summary>
		/// The int arrives as a JNI primitive that already matches a C# int, so only the peer
		/// lookup is needed.
		/// </summary>
		static IntPtr n_GetAvailableBidTokens_I (IntPtr jnienv, IntPtr native__this, int maxBidTokenSize)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAvailableBidTokens (maxBidTokenSize));
		}

		/// <summary>
		/// The size limit is passed by value. No reference is created, so this method needs no
		/// try/finally.
		/// </summary>
		[Register ("getAvailableBidTokens", "(I)Lcom/zenteza/warren/persistence/FutureResult;", "GetGetAvailableBidTokens_IHandler")]
		public virtual unsafe FutureResult GetAvailableBidTokens (int maxBidTokenSize)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxBidTokenSize);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAvailableBidTokens.(I)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
			return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetVisionAggregationData_JILjava_lang_String_Handler ()
		{
			if (cb_getVisionAggregationData_JILjava_lang_String_ == null)
				cb_getVisionAggregationData_JILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPJIL_L (n_GetVisionAggregationData_JILjava_lang_String_));
			return cb_getVisionAggregationData_JILjava_lang_String_;
		}

		/// <summary>
		/// A JNI long (J) is 64-bit and a JNI int (I) is 32-bit, matching C# long and int. That is
		/// why after and limit pass through unchanged and only the filter string is converted.
		/// </summary>
		static IntPtr n_GetVisionAggregationData_JILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long after, int limit, IntPtr native_filter)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var filter = JNIEnv.GetString (native_filter, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetVisionAggregationData (after, limit, filter));
		}

		/// <summary>
		/// Arguments must be placed in the order of the signature J, I, String. For example,
		/// after=0, limit=50 and a filter go into slots 0, 1 and 2; swapping the first two slots
		/// would not match the signature.
		/// </summary>
		[Register ("getVisionAggregationData", "(JILjava/lang/String;)Lcom/zenteza/warren/persistence/FutureResult;", "GetGetVisionAggregationData_JILjava_lang_String_Handler")]
		public virtual unsafe FutureResult GetVisionAggregationData (long after, int limit, string filter)
		{
			IntPtr native_filter = JNIEnv.NewString (filter);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (after);
				__args [1] = new JniArgumentValue (limit);
				__args [2] = new JniArgumentValue (native_filter);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getVisionAggregationData.(JILjava/lang/String;)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
				return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filter);
			}
		}

		static Delegate GetGetVisionAggregationInfo_JHandler ()
		{
			if (cb_getVisionAggregationInfo_J == null)
				cb_getVisionAggregationInfo_J = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPJ_L (n_GetVisionAggregationInfo_J));
			return cb_getVisionAggregationInfo_J;
		}

		/// <summary>
		/// Java-to-managed entry for getVisionAggregationInfo. The long timestamp-like value is
		/// passed straight to the virtual method.
		/// </summary>
		static IntPtr n_GetVisionAggregationInfo_J (IntPtr jnienv, IntPtr native__this, long after)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetVisionAggregationInfo (after));
		}

		/// <summary>
		/// One long argument and no references, so there is nothing to free after the call.
		/// </summary>
		[Register ("getVisionAggregationInfo", "(J)Lcom/zenteza/warren/persistence/FutureResult;", "GetGetVisionAggregationInfo_JHandler")]
		public virtual unsafe FutureResult GetVisionAggregationInfo (long after)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (after);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getVisionAggregationInfo.(J)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
			return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetInitHandler ()
		{
			if (cb_init == null)
				cb_init = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PP_V (n_Init));
			return cb_init;
		}

		/// <summary>
		/// Java-to-managed entry for init, used only when a managed subclass overrides Init.
		/// </summary>
		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Init ();
		}

		/// <summary>
		/// Calls Java init with no arguments. The managed constructors above do not call it
		/// themselves.
		/// </summary>
		[Register ("init", "()V", "GetInitHandler")]
		public virtual unsafe void Init ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("init.()V", this, null);
		}

		static Delegate GetLoad_Ljava_lang_String_Ljava_lang_Class_Handler ()
		{
			if (cb_load_Ljava_lang_String_Ljava_lang_Class_ == null)
				cb_load_Ljava_lang_String_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPLL_L (n_Load_Ljava_lang_String_Ljava_lang_Class_));
			return cb_load_Ljava_lang_String_Ljava_lang_Class_;
		}

		/// <summary>
		/// Converts the id to a managed string and wraps the class reference as Java.Lang.Class
		/// before calling the two-argument Load.
		/// </summary>
		static IntPtr n_Load_Ljava_lang_String_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_clazz)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			var clazz = Java.Lang.Object.GetObject<Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Load (id, clazz));
		}

		/// <summary>
		/// Loads one stored item by id. clazz tells Java which type T to read back, and the result
		/// comes back as a FutureResult.
		/// </summary>
		[Register ("load", "(Ljava/lang/String;Ljava/lang/Class;)Lcom/zenteza/warren/persistence/FutureResult;", "GetLoad_Ljava_lang_String_Ljava_lang_Class_Handler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe FutureResult Load (string id, Java.Lang.Class clazz)
		{
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_id);
				// clazz is passed by its existing handle, so no local reference is created for it.
				// KeepAlive in finally keeps that handle valid until the call returns.
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((Java.Lang.Object)clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("load.(Ljava/lang/String;Ljava/lang/Class;)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
				return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (clazz);
			}
		}

		static Delegate GetLoad_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_Handler ()
		{
			if (cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_ == null)
				cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPLLL_V (n_Load_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_));
			return cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_;
		}

		/// <summary>
		/// Entry for the callback form of load. If the Java callback object has no managed peer,
		/// the runtime wraps it in the ILoadCallbackInvoker named on the ILoadCallback interface.
		/// </summary>
		static void n_Load_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_clazz, IntPtr native_loadCallback)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			var clazz = Java.Lang.Object.GetObject<Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			var loadCallback = Java.Lang.Object.GetObject<Repository.ILoadCallback> (native_loadCallback, JniHandleOwnership.DoNotTransfer);
			__this.Load (id, clazz, loadCallback);
		}

		/// <summary>
		/// Callback form of load. It returns nothing; the Java implementation decides when and how
		/// loadCallback.OnLoaded is invoked.
		/// </summary>
		[Register ("load", "(Ljava/lang/String;Ljava/lang/Class;Lcom/zenteza/warren/persistence/Repository$LoadCallback;)V", "GetLoad_Ljava_lang_String_Ljava_lang_Class_Lcom_zenteza_warren_persistence_Repository_LoadCallback_Handler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe void Load (string id, Java.Lang.Class clazz, Repository.ILoadCallback loadCallback)
		{
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((Java.Lang.Object)clazz).Handle);
				// A managed callback object is passed by the handle of its Java peer, which is the
				// object Java will call back.
				__args [2] = new JniArgumentValue (loadCallback == null ? IntPtr.Zero : ((Java.Lang.Object)loadCallback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("load.(Ljava/lang/String;Ljava/lang/Class;Lcom/zenteza/warren/persistence/Repository$LoadCallback;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (clazz);
				GC.KeepAlive (loadCallback);
			}
		}

		static Delegate GetLoadAll_Ljava_lang_Class_Handler ()
		{
			if (cb_loadAll_Ljava_lang_Class_ == null)
				cb_loadAll_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_L (n_LoadAll_Ljava_lang_Class_));
			return cb_loadAll_Ljava_lang_Class_;
		}

		/// <summary>
		/// Java-to-managed entry for loadAll. Only the class argument needs wrapping.
		/// </summary>
		static IntPtr n_LoadAll_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clazz)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var clazz = Java.Lang.Object.GetObject<Java.Lang.Class> (native_clazz, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadAll (clazz));
		}

		/// <summary>
		/// Asks Java for every stored item of the type given by clazz. No string is involved, so
		/// the finally block only keeps clazz alive.
		/// </summary>
		[Register ("loadAll", "(Ljava/lang/Class;)Lcom/zenteza/warren/persistence/FutureResult;", "GetLoadAll_Ljava_lang_Class_Handler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe FutureResult LoadAll (Java.Lang.Class clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((Java.Lang.Object)clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadAll.(Ljava/lang/Class;)Lcom/zenteza/warren/persistence/FutureResult;", this, __args);
				return Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (clazz);
			}
		}

		static Delegate GetSave_Ljava_lang_Object_Handler ()
		{
			if (cb_save_Ljava_lang_Object_ == null)
				cb_save_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_V (n_Save_Ljava_lang_Object_));
			return cb_save_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-to-managed entry for the one-argument save. The item is wrapped as a plain Java
		/// object because T is erased.
		/// </summary>
		static void n_Save_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var item = Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Save (item);
		}

		/// <summary>
		/// Saves one item of any Java type. The Java method returns void, so a caller of this
		/// overload gets no result or completion signal.
		/// </summary>
		[Register ("save", "(Ljava/lang/Object;)V", "GetSave_Ljava_lang_Object_Handler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe void Save (Java.Lang.Object item)
		{
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_item);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("save.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_item);
				GC.KeepAlive (item);
			}
		}

		static Delegate GetSave_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Handler ()
		{
			if (cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_ == null)
				cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPLL_V (n_Save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_));
			return cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_;
		}

		/// <summary>
		/// Entry for save with a callback. The Java callback is looked up as ISaveCallback, and
		/// ISaveCallbackInvoker is used if it has no managed peer.
		/// </summary>
		static void n_Save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item, IntPtr native__callback)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var item = Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			var callback = Java.Lang.Object.GetObject<Repository.ISaveCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.Save (item, callback);
		}

		/// <summary>
		/// Saves the item and hands the callback to Java, which reports the outcome through OnSaved
		/// or OnError.
		/// </summary>
		[Register ("save", "(Ljava/lang/Object;Lcom/zenteza/warren/persistence/Repository$SaveCallback;)V", "GetSave_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Handler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe void Save (Java.Lang.Object item, Repository.ISaveCallback callback)
		{
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_item);
				__args [1] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((Java.Lang.Object)callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("save.(Ljava/lang/Object;Lcom/zenteza/warren/persistence/Repository$SaveCallback;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_item);
				GC.KeepAlive (item);
				GC.KeepAlive (callback);
			}
		}

		static Delegate GetSave_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_ZHandler ()
		{
			if (cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Z == null)
				cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Z = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPLLZ_V (n_Save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Z));
			return cb_save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Z;
		}

		/// <summary>
		/// The JNI boolean arrives already converted to a C# bool, so it is passed straight on to
		/// the override.
		/// </summary>
		static void n_Save_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_item, IntPtr native__callback, bool waitForResult)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var item = Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			var callback = Java.Lang.Object.GetObject<Repository.ISaveCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.Save (item, callback, waitForResult);
		}

		/// <summary>
		/// waitForResult goes into the third slot as a JNI boolean. Its effect on timing is decided
		/// by the Java implementation.
		/// </summary>
		[Register ("save", "(Ljava/lang/Object;Lcom/zenteza/warren/persistence/Repository$SaveCallback;Z)V", "GetSave_Ljava_lang_Object_Lcom_zenteza_warren_persistence_Repository_SaveCallback_ZHandler")]
		[JavaTypeParameters (new string [] { "T" })]
		public virtual unsafe void Save (Java.Lang.Object item, Repository.ISaveCallback callback, bool waitForResult)
		{
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_item);
				__args [1] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((Java.Lang.Object)callback).Handle);
				__args [2] = new JniArgumentValue (waitForResult);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("save.(Ljava/lang/Object;Lcom/zenteza/warren/persistence/Repository$SaveCallback;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_item);
				GC.KeepAlive (item);
				GC.KeepAlive (callback);
			}
		}

		static Delegate GetSetMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_Handler ()
		{
			if (cb_setMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_ == null)
				cb_setMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_V (n_SetMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_));
			return cb_setMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_;
		}

		/// <summary>
		/// Java-to-managed entry for setMockDBHelper. The helper is wrapped as a DatabaseHelper
		/// peer without taking ownership.
		/// </summary>
		static void n_SetMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_helper)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var helper = Java.Lang.Object.GetObject<DatabaseHelper> (native_helper, JniHandleOwnership.DoNotTransfer);
			__this.SetMockDBHelper (helper);
		}

		/// <summary>
		/// Passes a DatabaseHelper to Java setMockDBHelper by its existing handle. Whether this
		/// changes the field that DbHelper reads is up to the Java code.
		/// </summary>
		[Register ("setMockDBHelper", "(Lcom/zenteza/warren/persistence/DatabaseHelper;)V", "GetSetMockDBHelper_Lcom_zenteza_warren_persistence_DatabaseHelper_Handler")]
		public virtual unsafe void SetMockDBHelper (DatabaseHelper helper)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (helper == null ? IntPtr.Zero : ((Java.Lang.Object)helper).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setMockDBHelper.(Lcom/zenteza/warren/persistence/DatabaseHelper;)V", this, __args);
			} finally {
				GC.KeepAlive (helper);
			}
		}

		static Delegate GetTrimVisionData_IHandler ()
		{
			if (cb_trimVisionData_I == null)
				cb_trimVisionData_I = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPI_V (n_TrimVisionData_I));
			return cb_trimVisionData_I;
		}

		/// <summary>
		/// Java-to-managed entry for trimVisionData. The int is passed by value.
		/// </summary>
		static void n_TrimVisionData_I (IntPtr jnienv, IntPtr native__this, int size)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TrimVisionData (size);
		}

		/// <summary>
		/// Passes size to Java trimVisionData. How much data is kept or removed is decided on the
		/// Java side.
		/// </summary>
		[Register ("trimVisionData", "(I)V", "GetTrimVisionData_IHandler")]
		public virtual unsafe void TrimVisionData (int size)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (size);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("trimVisionData.(I)V", this, __args);
		}

		static Delegate GetUpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_IIHandler ()
		{
			if (cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II == null)
				cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPLLII_V (n_UpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II));
			return cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II;
		}

		/// <summary>
		/// Converts the two strings to managed form and passes the two ints on as they are.
		/// </summary>
		static void n_UpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_placementId, IntPtr native_appId, int statusFrom, int statusTo)
		{
			var __this = Java.Lang.Object.GetObject<Repository> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var placementId = JNIEnv.GetString (native_placementId, JniHandleOwnership.DoNotTransfer);
			var appId = JNIEnv.GetString (native_appId, JniHandleOwnership.DoNotTransfer);
			__this.UpdateAndSaveReportState (placementId, appId, statusFrom, statusTo);
		}

		/// <summary>
		/// Arguments follow the signature order placementId, appId, statusFrom, statusTo. Swapping
		/// the two ints would still compile but would reverse the state change.
		/// </summary>
		[Register ("updateAndSaveReportState", "(Ljava/lang/String;Ljava/lang/String;II)V", "GetUpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_IIHandler")]
		public virtual unsafe void UpdateAndSaveReportState (string placementId, string appId, int statusFrom, int statusTo)
		{
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_placementId);
				__args [1] = new JniArgumentValue (native_appId);
				__args [2] = new JniArgumentValue (statusFrom);
				__args [3] = new JniArgumentValue (statusTo);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("updateAndSaveReportState.(Ljava/lang/String;Ljava/lang/String;II)V", this, __args);
			} finally {
				// Both string local references are freed after the call, whether or not it threw.
				JNIEnv.DeleteLocalRef (native_placementId);
				JNIEnv.DeleteLocalRef (native_appId);
			}
		}

		/// <summary>
		/// Wraps a Java object that implements the LoadCallback interface but has no managed peer,
		/// so that managed code can call OnLoaded on it.
		/// </summary>
		[Register ("com/zenteza/warren/persistence/Repository$LoadCallback", DoNotGenerateAcw = true)]
		internal class ILoadCallbackInvoker : Java.Lang.Object, Repository.ILoadCallback
		{
			/// <summary>
			/// Lookup table for the interface type. Validate uses its class handle for the
			/// instance-of check.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/persistence/Repository$LoadCallback", typeof (ILoadCallbackInvoker));

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, taken in the
			/// constructor. Method IDs are resolved against this class rather than the interface.
			/// </summary>
			IntPtr class_ref;
			static Delegate cb_onLoaded_Ljava_lang_Object_;
			/// <summary>
			/// Method ID for onLoaded, resolved on the first OnLoaded call on this instance and
			/// reused afterwards.
			/// </summary>
			IntPtr id_onLoaded_Ljava_lang_Object_;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the runtime class of the wrapped object rather than the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing managed peer for the handle, or an invoker if there is none,
			/// typed as ILoadCallback.
			/// </summary>
			public static Repository.ILoadCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<Repository.ILoadCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so an object that does not implement the interface
			/// is rejected before it is bound. The message names both the actual class and the
			/// expected interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.persistence.Repository.LoadCallback"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes the field, so a second Dispose does
			/// not delete it again. base.Dispose then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The local class reference is promoted to a global one so it outlives the current JNI
			/// frame, and the local copy is deleted right away.
			/// </summary>
			public ILoadCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Used only when a managed class implements ILoadCallback, so that Java's calls to
			/// onLoaded reach it.
			/// </summary>
			static Delegate GetOnLoaded_Ljava_lang_Object_Handler ()
			{
				if (cb_onLoaded_Ljava_lang_Object_ == null)
					cb_onLoaded_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_V (n_OnLoaded_Ljava_lang_Object_));
				return cb_onLoaded_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-managed entry for onLoaded. It finds the managed implementation and passes
			/// the loaded item to it without taking ownership.
			/// </summary>
			static void n_OnLoaded_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Repository.ILoadCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnLoaded (p0);
			}

			/// <summary>
			/// Calls onLoaded on the wrapped Java object through raw JNI, using the method ID
			/// cached on this instance.
			/// </summary>
			public unsafe void OnLoaded (Java.Lang.Object p0)
			{
				if (id_onLoaded_Ljava_lang_Object_ == IntPtr.Zero)
					id_onLoaded_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onLoaded", "(Ljava/lang/Object;)V");
				// A local reference is made for the argument and deleted once the call returns.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onLoaded_Ljava_lang_Object_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Wraps a Java object that implements SaveCallback but has no managed peer. It works like
		/// ILoadCallbackInvoker, but has two callable methods.
		/// </summary>
		[Register ("com/zenteza/warren/persistence/Repository$SaveCallback", DoNotGenerateAcw = true)]
		internal class ISaveCallbackInvoker : Java.Lang.Object, Repository.ISaveCallback
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/persistence/Repository$SaveCallback", typeof (ISaveCallbackInvoker));

			/// <summary>
			/// Global reference to the wrapped object's runtime class, released in Dispose. Both
			/// method IDs are resolved against it.
			/// </summary>
			IntPtr class_ref;
			static Delegate cb_onError_Ljava_lang_Exception_;
			/// <summary>
			/// Method IDs for onError and onSaved, each resolved on its first use on this instance.
			/// </summary>
			IntPtr id_onError_Ljava_lang_Exception_;
			static Delegate cb_onSaved;
			IntPtr id_onSaved;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static Repository.ISaveCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<Repository.ISaveCallback> (handle, transfer);
			}

			/// <summary>
			/// Checks that the handle is an instance of the SaveCallback interface before the base
			/// constructor binds it, and throws InvalidCastException otherwise.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.persistence.Repository.SaveCallback"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference at most once, then lets the base class release the
			/// object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Keeps a global reference to the object's class so the cached method IDs stay usable
			/// after the current JNI frame ends.
			/// </summary>
			public ISaveCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate GetOnError_Ljava_lang_Exception_Handler ()
			{
				if (cb_onError_Ljava_lang_Exception_ == null)
					cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PPL_V (n_OnError_Ljava_lang_Exception_));
				return cb_onError_Ljava_lang_Exception_;
			}

			/// <summary>
			/// Java-to-managed entry for onError, used when a managed class implements
			/// ISaveCallback. The exception is wrapped as Java.Lang.Exception.
			/// </summary>
			static void n_OnError_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Repository.ISaveCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnError (p0);
			}

			/// <summary>
			/// Passes the exception by its existing handle, so no local reference has to be freed
			/// afterwards.
			/// </summary>
			public unsafe void OnError (Java.Lang.Exception p0)
			{
				if (id_onError_Ljava_lang_Exception_ == IntPtr.Zero)
					id_onError_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Exception;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Throwable)p0).Handle);
				JNIEnv.CallVoidMethod (Handle, id_onError_Ljava_lang_Exception_, __args);
			}

			static Delegate GetOnSavedHandler ()
			{
				if (cb_onSaved == null)
					cb_onSaved = JNINativeWrapper.CreateDelegate ((Delegate)new _JniMarshal_PP_V (n_OnSaved));
				return cb_onSaved;
			}

			/// <summary>
			/// Java-to-managed entry for onSaved. It takes no arguments, so only the implementation
			/// lookup is needed.
			/// </summary>
			static void n_OnSaved (IntPtr jnienv, IntPtr native__this)
			{
				var __this = Java.Lang.Object.GetObject<Repository.ISaveCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSaved ();
			}

			/// <summary>
			/// With no arguments, the overload of CallVoidMethod without an argument array is used.
			/// </summary>
			public void OnSaved ()
			{
				if (id_onSaved == IntPtr.Zero)
					id_onSaved = JNIEnv.GetMethodID (class_ref, "onSaved", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onSaved);
			}
		}

		/// <summary>
		/// Callback interface for load results. The attribute names ILoadCallbackInvoker as the
		/// type used to wrap Java implementations.
		/// </summary>
		[Register ("com/zenteza/warren/persistence/Repository$LoadCallback", "", "Com.Zenteza.Warren.Persistence.Repository/ILoadCallbackInvoker")]
		[JavaTypeParameters (new string [] { "T" })]
		public interface ILoadCallback : IJavaObject, IDisposable, IJavaPeerable
		{
			// The handler string names both the handler method and the invoker type that holds it,
			// so the runtime can register native methods for managed implementations.
			[Register ("onLoaded", "(Ljava/lang/Object;)V", "GetOnLoaded_Ljava_lang_Object_Handler:Com.Zenteza.Warren.Persistence.Repository/ILoadCallbackInvoker, lorlabex")]
			void OnLoaded (Java.Lang.Object p0);
		}

		/// <summary>
		/// Callback interface for save outcomes: success is reported through OnSaved and failure
		/// through OnError.
		/// </summary>
		[Register ("com/zenteza/warren/persistence/Repository$SaveCallback", "", "Com.Zenteza.Warren.Persistence.Repository/ISaveCallbackInvoker")]
		public interface ISaveCallback : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// Receives the Java exception that describes why a save failed.
			/// </summary>
			[Register ("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:Com.Zenteza.Warren.Persistence.Repository/ISaveCallbackInvoker, lorlabex")]
			void OnError (Java.Lang.Exception p0);

			[Register ("onSaved", "()V", "GetOnSavedHandler:Com.Zenteza.Warren.Persistence.Repository/ISaveCallbackInvoker, lorlabex")]
			void OnSaved ();
		}
	}
}
