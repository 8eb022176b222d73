/*
 * Holds mediation instructions from a Java object: auction and events URLs, two segment lists,
 * settings, placements, rewards, a reward-callback flag and a hash code that can be read or set.
 * Every property reads through to Java on each access, so values are never cached in managed
 * memory. Each Java method also has a static n_ callback and a lazily built delegate, named in its
 * Register attribute. Through these, a managed subclass that overrides a member answers calls made
 * from Java. Instances come either from the public constructor or from Java through the handle
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	[Register ("com/telrania/sdk/mediation/MediationInstructions", DoNotGenerateAcw = true)]
	public class MediationInstructions : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep {

		/// <summary>
		/// This JNI member table is shared by every property and method below, and each id string
		/// in them must match the Java method name and signature exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/MediationInstructions", typeof (MediationInstructions));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new Java object; transfer decides
		/// whether the wrapper takes ownership.
		/// </summary>
		protected MediationInstructions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe MediationInstructions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, as when Java constructs
			// the instance itself, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// Creation is split into two steps. StartCreateInstance allocates the Java object for
			// the runtime type of this, so a managed subclass gets its own Java class.
			// FinishCreateInstance then runs the no-argument Java constructor once the handle is
			// set.
			SetHandle (
					_members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null).Handle,
					JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the cached delegate for the Java-to-managed callback; it stays null until the
		/// handler is first requested and is reused after that.
		/// </summary>
		static Delegate cb_getAuctionInstructions;
#pragma warning disable 0169
		/// <summary>
		/// The method is referenced only by name in the Register attribute of AuctionInstructions,
		/// so no managed code calls it directly, and that is why the unused-member warning is
		/// silenced.
		/// </summary>
		static Delegate GetGetAuctionInstructionsHandler ()
		{
			if (cb_getAuctionInstructions == null)
				cb_getAuctionInstructions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuctionInstructions);
			return cb_getAuctionInstructions;
		}

		/// <summary>
		/// Java calls this entry point. It finds the managed peer for native__this without taking
		/// ownership of that borrowed reference, reads the property (running any managed override),
		/// and returns a new local reference that Java then owns.
		/// </summary>
		static IntPtr n_GetAuctionInstructions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AuctionInstructions);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Telrania.Sdk.Mediation.AuctionInstructions AuctionInstructions {
			[Register ("getAuctionInstructions", "()Lcom/telrania/sdk/mediation/AuctionInstructions;", "GetGetAuctionInstructionsHandler")]
			get {
				const string __id = "getAuctionInstructions.()Lcom/telrania/sdk/mediation/AuctionInstructions;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper; a null Java
				// result gives a null managed value.
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AuctionInstructions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getAuctionUrl;
#pragma warning disable 0169
		static Delegate GetGetAuctionUrlHandler ()
		{
			if (cb_getAuctionUrl == null)
				cb_getAuctionUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuctionUrl);
			return cb_getAuctionUrl;
		}

		static IntPtr n_GetAuctionUrl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString copies the managed string into a new Java string and returns its local
			// reference to the Java caller.
			return JNIEnv.NewString (__this.AuctionUrl);
		}
#pragma warning restore 0169

		public virtual unsafe string AuctionUrl {
			[Register ("getAuctionUrl", "()Ljava/lang/String;", "GetGetAuctionUrlHandler")]
			get {
				const string __id = "getAuctionUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string and frees the local
				// reference because of TransferLocalRef.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCrossSegments;
#pragma warning disable 0169
		static Delegate GetGetCrossSegmentsHandler ()
		{
			if (cb_getCrossSegments == null)
				cb_getCrossSegments = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCrossSegments);
			return cb_getCrossSegments;
		}

		static IntPtr n_GetCrossSegments (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a java.util.List reference for the Java caller,
			// whatever IList<string> implementation the override returns.
			return Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.CrossSegments);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<string> CrossSegments {
			[Register ("getCrossSegments", "()Ljava/util/List;", "GetGetCrossSegmentsHandler")]
			get {
				const string __id = "getCrossSegments.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The Java list is wrapped as a managed IList<string>, and ownership of its local
				// reference moves to that wrapper.
				return Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getEventsUrl;
#pragma warning disable 0169
		static Delegate GetGetEventsUrlHandler ()
		{
			if (cb_getEventsUrl == null)
				cb_getEventsUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventsUrl);
			return cb_getEventsUrl;
		}

		static IntPtr n_GetEventsUrl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EventsUrl);
		}
#pragma warning restore 0169

		public virtual unsafe string EventsUrl {
			[Register ("getEventsUrl", "()Ljava/lang/String;", "GetGetEventsUrlHandler")]
			get {
				const string __id = "getEventsUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getExternalMediationSegments;
#pragma warning disable 0169
		static Delegate GetGetExternalMediationSegmentsHandler ()
		{
			if (cb_getExternalMediationSegments == null)
				cb_getExternalMediationSegments = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExternalMediationSegments);
			return cb_getExternalMediationSegments;
		}

		static IntPtr n_GetExternalMediationSegments (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Follows the same pattern as CrossSegments: a managed override's list is turned into
			// a java.util.List for the Java caller.
			return Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.ExternalMediationSegments);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<string> ExternalMediationSegments {
			[Register ("getExternalMediationSegments", "()Ljava/util/List;", "GetGetExternalMediationSegmentsHandler")]
			get {
				const string __id = "getExternalMediationSegments.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isRewardServerCallbackEnabled;
#pragma warning disable 0169
		static Delegate GetIsRewardServerCallbackEnabledHandler ()
		{
			if (cb_isRewardServerCallbackEnabled == null)
				cb_isRewardServerCallbackEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRewardServerCallbackEnabled);
			return cb_isRewardServerCallbackEnabled;
		}

		static bool n_IsRewardServerCallbackEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A boolean crosses JNI by value, so, unlike the reference-returning callbacks, there
			// is nothing to convert or release.
			return __this.IsRewardServerCallbackEnabled;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsRewardServerCallbackEnabled {
			[Register ("isRewardServerCallbackEnabled", "()Z", "GetIsRewardServerCallbackEnabledHandler")]
			get {
				const string __id = "isRewardServerCallbackEnabled.()Z";
				// InvokeVirtualBooleanMethod returns the Java boolean directly as a bool, with no
				// handle involved.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getMediationSettings;
#pragma warning disable 0169
		static Delegate GetGetMediationSettingsHandler ()
		{
			if (cb_getMediationSettings == null)
				cb_getMediationSettings = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMediationSettings);
			return cb_getMediationSettings;
		}

		static IntPtr n_GetMediationSettings (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The settings peer is returned as a new local reference, which Java takes over.
			return JNIEnv.ToLocalJniHandle (__this.MediationSettings);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Telrania.Sdk.Mediation.AppMediationSettings MediationSettings {
			[Register ("getMediationSettings", "()Lcom/telrania/sdk/mediation/AppMediationSettings;", "GetGetMediationSettingsHandler")]
			get {
				const string __id = "getMediationSettings.()Lcom/telrania/sdk/mediation/AppMediationSettings;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AppMediationSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMiVersion;
#pragma warning disable 0169
		static Delegate GetGetMiVersionHandler ()
		{
			if (cb_getMiVersion == null)
				cb_getMiVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMiVersion);
			return cb_getMiVersion;
		}

		static IntPtr n_GetMiVersion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// MiVersion is copied into a fresh Java string, as with the URL properties.
			return JNIEnv.NewString (__this.MiVersion);
		}
#pragma warning restore 0169

		public virtual unsafe string MiVersion {
			[Register ("getMiVersion", "()Ljava/lang/String;", "GetGetMiVersionHandler")]
			get {
				const string __id = "getMiVersion.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPlacements;
#pragma warning disable 0169
		static Delegate GetGetPlacementsHandler ()
		{
			if (cb_getPlacements == null)
				cb_getPlacements = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPlacements);
			return cb_getPlacements;
		}

		static IntPtr n_GetPlacements (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each element of the managed list must be an MIPlacement peer so that it can be
			// passed back as a Java object.
			return Android.Runtime.JavaList<global::Com.Telrania.Sdk.Mediation.MIPlacement>.ToLocalJniHandle (__this.Placements);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Telrania.Sdk.Mediation.MIPlacement> Placements {
			[Register ("getPlacements", "()Ljava/util/List;", "GetGetPlacementsHandler")]
			get {
				const string __id = "getPlacements.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Each element read from the returned list is wrapped as an MIPlacement peer over
				// the corresponding Java object.
				return Android.Runtime.JavaList<global::Com.Telrania.Sdk.Mediation.MIPlacement>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRewards;
#pragma warning disable 0169
		static Delegate GetGetRewardsHandler ()
		{
			if (cb_getRewards == null)
				cb_getRewards = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRewards);
			return cb_getRewards;
		}

		static IntPtr n_GetRewards (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the rewards peer to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Rewards);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Telrania.Sdk.Mediation.RewardsInstructions Rewards {
			[Register ("getRewards", "()Lcom/telrania/sdk/mediation/RewardsInstructions;", "GetGetRewardsHandler")]
			get {
				const string __id = "getRewards.()Lcom/telrania/sdk/mediation/RewardsInstructions;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.RewardsInstructions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getHashCode;
#pragma warning disable 0169
		static Delegate GetGetHashCodeHandler ()
		{
			if (cb_getHashCode == null)
				cb_getHashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
			return cb_getHashCode;
		}

		static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the member declared in this class, so a managed override of it answers the
			// Java getHashCode call.
			return __this.GetHashCode ();
		}
#pragma warning restore 0169

		/// <summary>
		/// This method has the same signature as object.GetHashCode but is declared virtual without
		/// override, so it hides the inherited one. A call through an object or Java.Lang.Object
		/// reference, as a Dictionary makes, does not reach this method.
		/// </summary>
		[Register ("getHashCode", "()I", "GetGetHashCodeHandler")]
		public virtual unsafe int GetHashCode ()
		{
			const string __id = "getHashCode.()I";
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		static Delegate cb_setHashCode_I;
#pragma warning disable 0169
		static Delegate GetSetHashCode_IHandler ()
		{
			if (cb_setHashCode_I == null)
				cb_setHashCode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetHashCode_I);
			return cb_setHashCode_I;
		}

		static void n_SetHashCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MediationInstructions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the int from Java unchanged to SetHashCode, letting a managed override see
			// it.
			__this.SetHashCode (p0);
		}
#pragma warning restore 0169

		[Register ("setHashCode", "(I)V", "GetSetHashCode_IHandler")]
		public virtual unsafe void SetHashCode (int p0)
		{
			const string __id = "setHashCode.(I)V";
			// One stack-allocated argument slot holds p0 by value; it lasts only for this call,
			// and no reference needs releasing.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
