/*
 * Lets .NET code read and change a Java mediation-settings object through JNI, and lets a managed
 * subclass override those settings when Java asks for them. Each property or method forwards a
 * managed call to the Java method named in its "name.signature" string, using the shared static
 * _members table. The reverse path runs through the static n_ callbacks. A Get...Handler method,
 * named in each Register attribute, wraps its callback in a delegate on first request, so the
 * runtime can bind it when a subclass overrides that member. Most members are read-only primitive
 * getters. The initialization policy can also be set, two methods take a network type, and one
 * method passes a map of per-network load timeouts.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	/// <summary>
	/// <para>The implementation of this interface will defines which of the Mediation’s features to enable for this app.</para>
	/// </summary>
	/// <java-name>
	/// com/telrania/sdk/mediation/AppMediationSettings
	/// </java-name>
	[global::Android.Runtime.Register ("com/telrania/sdk/mediation/AppMediationSettings", DoNotGenerateAcw=true)]
	public class AppMediationSettings : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep {

		/// <summary>
		/// Static handle of the Java class, taken from _members, so every instance and every caller
		/// of this property shares one class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own table makes base-class helpers resolve methods and fields
		/// against this Java class rather than against java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class uses this class handle and the managed type below when it decides how to
		/// dispatch calls for this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AppMediationSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		/// <summary>
		/// Built once per type from the JNI class name and the managed type; it holds the class
		/// reference and caches the method IDs looked up by the "name.signature" strings used
		/// throughout this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/AppMediationSettings", typeof (AppMediationSettings));

		/// <java-name>
		/// <init>
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe AppMediationSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime is building this object for a Java instance
			// that already exists, so returning here avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than this class lets a managed subclass get an instance of
			// its own Java class; "()V" selects the Java no-argument constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes over the local reference returned by the create step, so it is
			// neither leaked nor left to expire at the end of this native frame.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// This runs after SetHandle. When the start step only allocated the object, as for a
			// managed subclass, the Java constructor runs here, and any virtual call it makes can
			// already find this managed instance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		/// <summary>
		/// Cached callback delegate, null until the runtime first asks for the handler below, and
		/// then reused for every later registration.
		/// </summary>
		static Delegate cb_getAdNetworksInitializationPolicy;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the getter, so the runtime calls it only when a
		/// managed subclass overrides AdNetworksInitializationPolicy.
		/// </summary>
		static Delegate GetGetAdNetworksInitializationPolicyHandler ()
		{
			// CreateDelegate wraps the callback so a managed exception is raised back to the Java
			// caller instead of unwinding through the native frame.
			if (cb_getAdNetworksInitializationPolicy == null)
				cb_getAdNetworksInitializationPolicy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAdNetworksInitializationPolicy);
			return cb_getAdNetworksInitializationPolicy;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides the getter. It finds the managed peer
		/// for the Java this without taking ownership of that reference, reads the property (which
		/// may be the override), and returns the result as a new local reference that the Java
		/// caller then owns.
		/// </summary>
		static IntPtr n_GetAdNetworksInitializationPolicy (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AdNetworksInitializationPolicy);
		}

#pragma warning restore 0169

		static Delegate cb_setAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_;
#pragma warning disable 0169
		static Delegate GetSetAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_Handler ()
		{
			if (cb_setAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_ == null)
				cb_setAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_);
			return cb_setAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_;
		}

		/// <summary>
		/// Callback for the setter. Both JNI references belong to the Java caller, so each is
		/// wrapped with DoNotTransfer before the value is assigned through the possibly overridden
		/// property.
		/// </summary>
		static void n_SetAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AppMediationSettings __this = global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdNetworkInitializationMode p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdNetworkInitializationMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AdNetworksInitializationPolicy = p0;
		}

#pragma warning restore 0169

		/// <summary>
		/// <para>By setting this you can determine whether or not the SDK will be initialized before or after all the AdNetworks</para>
		/// </summary>
		/// <java-name>
		/// getAdNetworksInitializationPolicy
		/// </java-name>
		public virtual unsafe global::Com.Telrania.Sdk.Mediation.AdNetworkInitializationMode AdNetworksInitializationPolicy {
			// Ties the getter to its Java name, its JNI signature and the handler that Java uses
			// to reach an override.
			[Register ("getAdNetworksInitializationPolicy", "()Lcom/telrania/sdk/mediation/AdNetworkInitializationMode;", "GetGetAdNetworksInitializationPolicyHandler")]
			get {
				// The call returns a local reference, and TransferLocalRef hands it to the wrapper
				// that GetObject returns, so nothing else has to delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdNetworkInitializationMode> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAdNetworksInitializationPolicy.()Lcom/telrania/sdk/mediation/AdNetworkInitializationMode;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// The setter is registered on its own, with the signature taking one
			// AdNetworkInitializationMode and returning void.
			[Register ("setAdNetworksInitializationPolicy", "(Lcom/telrania/sdk/mediation/AdNetworkInitializationMode;)V", "GetSetAdNetworksInitializationPolicy_Lcom_telrania_sdk_mediation_AdNetworkInitializationMode_Handler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent to Java as a null reference (IntPtr.Zero) rather than
					// through a handle.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setAdNetworksInitializationPolicy.(Lcom/telrania/sdk/mediation/AdNetworkInitializationMode;)V", this, __args);
				} finally {
					// Keeps the value's wrapper reachable until the Java call returns, so its
					// handle cannot be released while Java is still using it.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Same callback pattern as above; the Java long ("J") maps straight to a C# long, so no
		/// reference handling is needed.
		/// </summary>
		static Delegate cb_getAuctionTimeoutMs;
#pragma warning disable 0169
		static Delegate GetGetAuctionTimeoutMsHandler ()
		{
			if (cb_getAuctionTimeoutMs == null)
				cb_getAuctionTimeoutMs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAuctionTimeoutMs);
			return cb_getAuctionTimeoutMs;
		}

		static long n_GetAuctionTimeoutMs (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AuctionTimeoutMs;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getAuctionTimeoutMs
		/// </java-name>
		public virtual unsafe long AuctionTimeoutMs {
			// The "()J" signature must match the Java method exactly, or the method lookup through
			// _members fails when this getter is first used.
			[Register ("getAuctionTimeoutMs", "()J", "GetGetAuctionTimeoutMsHandler")]
			get {
				// For a managed subclass, JniPeerMembers makes this call non-virtually, so a base
				// call from an override reaches the Java method instead of looping back through
				// n_GetAuctionTimeoutMs.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getAuctionTimeoutMs.()J", this, null);
			}
		}

		/// <summary>
		/// The Java boolean ("Z") is marshalled as a C# bool in both the callback and the getter.
		/// </summary>
		static Delegate cb_getFeatureAlwaysReportAdmobPrivacy;
#pragma warning disable 0169
		static Delegate GetGetFeatureAlwaysReportAdmobPrivacyHandler ()
		{
			if (cb_getFeatureAlwaysReportAdmobPrivacy == null)
				cb_getFeatureAlwaysReportAdmobPrivacy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetFeatureAlwaysReportAdmobPrivacy);
			return cb_getFeatureAlwaysReportAdmobPrivacy;
		}

		/// <summary>
		/// Returns the managed (possibly overridden) value to Java; no local reference is created
		/// because the result is a primitive.
		/// </summary>
		static bool n_GetFeatureAlwaysReportAdmobPrivacy (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FeatureAlwaysReportAdmobPrivacy;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getFeatureAlwaysReportAdmobPrivacy
		/// </java-name>
		public virtual unsafe bool FeatureAlwaysReportAdmobPrivacy {
			[Register ("getFeatureAlwaysReportAdmobPrivacy", "()Z", "GetGetFeatureAlwaysReportAdmobPrivacyHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getFeatureAlwaysReportAdmobPrivacy.()Z", this, null);
			}
		}

		/// <summary>
		/// Int32 getter; "I" in its signature is the JNI code for a Java int.
		/// </summary>
		static Delegate cb_getLorvoDorShowTimeoutMillis;
#pragma warning disable 0169
		static Delegate GetGetLorvoDorShowTimeoutMillisHandler ()
		{
			if (cb_getLorvoDorShowTimeoutMillis == null)
				cb_getLorvoDorShowTimeoutMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLorvoDorShowTimeoutMillis);
			return cb_getLorvoDorShowTimeoutMillis;
		}

		/// <summary>
		/// Callback that lets a managed override supply this Java int getter's result.
		/// </summary>
		static int n_GetLorvoDorShowTimeoutMillis (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LorvoDorShowTimeoutMillis;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getLorvoDorShowTimeoutMillis
		/// </java-name>
		public virtual unsafe int LorvoDorShowTimeoutMillis {
			[Register ("getLorvoDorShowTimeoutMillis", "()I", "GetGetLorvoDorShowTimeoutMillisHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getLorvoDorShowTimeoutMillis.()I", this, null);
			}
		}

		/// <summary>
		/// The Java method is isInTestMode, not a get-prefixed name, and that exact name appears
		/// both in Register and in the call string.
		/// </summary>
		static Delegate cb_isInTestMode;
#pragma warning disable 0169
		static Delegate GetIsInTestModeHandler ()
		{
			if (cb_isInTestMode == null)
				cb_isInTestMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsInTestMode);
			return cb_isInTestMode;
		}

		/// <summary>
		/// Callback for an override of IsInTestMode, which follows the same pattern as the other
		/// boolean getter.
		/// </summary>
		static bool n_IsInTestMode (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsInTestMode;
		}

#pragma warning restore 0169

		/// <java-name>
		/// isInTestMode
		/// </java-name>
		public virtual unsafe bool IsInTestMode {
			[Register ("isInTestMode", "()Z", "GetIsInTestModeHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isInTestMode.()Z", this, null);
			}
		}

		/// <summary>
		/// Same int getter pattern; the long name has to match the Java method name character for
		/// character.
		/// </summary>
		static Delegate cb_getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds;
#pragma warning disable 0169
		static Delegate GetGetMinimumTimeToWaitBeforeTryingToReloadANoFillAdSecondsHandler ()
		{
			if (cb_getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds == null)
				cb_getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds);
			return cb_getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds;
		}

		/// <summary>
		/// Callback passing the possibly overridden int back to Java unchanged.
		/// </summary>
		static int n_GetMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds
		/// </java-name>
		public virtual unsafe int MinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds {
			[Register ("getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds", "()I", "GetGetMinimumTimeToWaitBeforeTryingToReloadANoFillAdSecondsHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMinimumTimeToWaitBeforeTryingToReloadANoFillAdSeconds.()I", this, null);
			}
		}

		/// <summary>
		/// Another int getter following the same caching and callback pattern.
		/// </summary>
		static Delegate cb_getRetryHangedLoadAfterSeconds;
#pragma warning disable 0169
		static Delegate GetGetRetryHangedLoadAfterSecondsHandler ()
		{
			if (cb_getRetryHangedLoadAfterSeconds == null)
				cb_getRetryHangedLoadAfterSeconds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRetryHangedLoadAfterSeconds);
			return cb_getRetryHangedLoadAfterSeconds;
		}

		/// <summary>
		/// Callback passing the managed RetryHangedLoadAfterSeconds value back to Java unchanged.
		/// </summary>
		static int n_GetRetryHangedLoadAfterSeconds (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RetryHangedLoadAfterSeconds;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getRetryHangedLoadAfterSeconds
		/// </java-name>
		public virtual unsafe int RetryHangedLoadAfterSeconds {
			[Register ("getRetryHangedLoadAfterSeconds", "()I", "GetGetRetryHangedLoadAfterSecondsHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getRetryHangedLoadAfterSeconds.()I", this, null);
			}
		}

		/// <summary>
		/// Int getter with the same cached-delegate pattern as the ones above it.
		/// </summary>
		static Delegate cb_getUnityExactSecondsToWaitForInit;
#pragma warning disable 0169
		static Delegate GetGetUnityExactSecondsToWaitForInitHandler ()
		{
			if (cb_getUnityExactSecondsToWaitForInit == null)
				cb_getUnityExactSecondsToWaitForInit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetUnityExactSecondsToWaitForInit);
			return cb_getUnityExactSecondsToWaitForInit;
		}

		/// <summary>
		/// Callback passing the managed UnityExactSecondsToWaitForInit value back to Java
		/// unchanged.
		/// </summary>
		static int n_GetUnityExactSecondsToWaitForInit (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).UnityExactSecondsToWaitForInit;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getUnityExactSecondsToWaitForInit
		/// </java-name>
		public virtual unsafe int UnityExactSecondsToWaitForInit {
			[Register ("getUnityExactSecondsToWaitForInit", "()I", "GetGetUnityExactSecondsToWaitForInitHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getUnityExactSecondsToWaitForInit.()I", this, null);
			}
		}

		/// <summary>
		/// Last of the plain int getters; the methods after it take an argument.
		/// </summary>
		static Delegate cb_getZentezaMaxSecondsToWaitForInit;
#pragma warning disable 0169
		static Delegate GetGetZentezaMaxSecondsToWaitForInitHandler ()
		{
			if (cb_getZentezaMaxSecondsToWaitForInit == null)
				cb_getZentezaMaxSecondsToWaitForInit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetZentezaMaxSecondsToWaitForInit);
			return cb_getZentezaMaxSecondsToWaitForInit;
		}

		/// <summary>
		/// Callback passing the managed ZentezaMaxSecondsToWaitForInit value back to Java
		/// unchanged.
		/// </summary>
		static int n_GetZentezaMaxSecondsToWaitForInit (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ZentezaMaxSecondsToWaitForInit;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getZentezaMaxSecondsToWaitForInit
		/// </java-name>
		public virtual unsafe int ZentezaMaxSecondsToWaitForInit {
			[Register ("getZentezaMaxSecondsToWaitForInit", "()I", "GetGetZentezaMaxSecondsToWaitForInitHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getZentezaMaxSecondsToWaitForInit.()I", this, null);
			}
		}

		/// <summary>
		/// Delegate for a callback with one object argument and a long result, which is why it uses
		/// the PPL_J marshal type.
		/// </summary>
		static Delegate cb_getAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_;
#pragma warning disable 0169
		static Delegate GetGetAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_Handler ()
		{
			if (cb_getAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_ == null)
				cb_getAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_GetAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_);
			return cb_getAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_;
		}

		/// <summary>
		/// The network argument is a reference owned by the Java caller, so it is wrapped without
		/// taking ownership before the possibly overridden method is called.
		/// </summary>
		static long n_GetAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AppMediationSettings __this = global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdNetworkType p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdNetworkType> (native_p0, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetAdExpirationTimeByNetwork (p0);
			return __ret;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getAdExpirationTimeByNetwork
		/// </java-name>
		[Register ("getAdExpirationTimeByNetwork", "(Lcom/telrania/sdk/mediation/AdNetworkType;)J", "GetGetAdExpirationTimeByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_Handler")]
		public virtual unsafe long GetAdExpirationTimeByNetwork (global::Com.Telrania.Sdk.Mediation.AdNetworkType p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null network is sent as a null Java reference; the result for that case
				// depends on the Java method.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The result is returned inside the try, so the finally block still keeps p0 alive
				// until the Java call has finished.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getAdExpirationTimeByNetwork.(Lcom/telrania/sdk/mediation/AdNetworkType;)J", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Same shape as the expiration lookup but returning a Java int, hence the PPL_I marshal
		/// type.
		/// </summary>
		static Delegate cb_getLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_;
#pragma warning disable 0169
		static Delegate GetGetLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_Handler ()
		{
			if (cb_getLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_ == null)
				cb_getLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_);
			return cb_getLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_;
		}

		/// <summary>
		/// Callback that wraps the network argument and returns the int from the possibly
		/// overridden method.
		/// </summary>
		static int n_GetLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AppMediationSettings __this = global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdNetworkType p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdNetworkType> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetLoadAdTimeoutSecondsByNetwork (p0);
			return __ret;
		}

#pragma warning restore 0169

		/// <java-name>
		/// getLoadAdTimeoutSecondsByNetwork
		/// </java-name>
		[Register ("getLoadAdTimeoutSecondsByNetwork", "(Lcom/telrania/sdk/mediation/AdNetworkType;)I", "GetGetLoadAdTimeoutSecondsByNetwork_Lcom_telrania_sdk_mediation_AdNetworkType_Handler")]
		public virtual unsafe int GetLoadAdTimeoutSecondsByNetwork (global::Com.Telrania.Sdk.Mediation.AdNetworkType p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null handling as GetAdExpirationTimeByNetwork: a null argument becomes
				// IntPtr.Zero.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getLoadAdTimeoutSecondsByNetwork.(Lcom/telrania/sdk/mediation/AdNetworkType;)I", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate for the map setter; PPL_V marks one object argument and no result.
		/// </summary>
		static Delegate cb_setLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_Handler ()
		{
			if (cb_setLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_ == null)
				cb_setLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_);
			return cb_setLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for an override of the map setter.
		/// </summary>
		static void n_SetLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AppMediationSettings __this = global::Java.Lang.Object.GetObject<AppMediationSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming java.util.Map is wrapped as a dictionary view over the Java object,
			// without taking ownership of the caller's reference.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLoadAdTimeoutSecondsByNetwork (p0);
		}

#pragma warning restore 0169

		/// <java-name>
		/// setLoadAdTimeoutSecondsByNetwork
		/// </java-name>
		[Register ("setLoadAdTimeoutSecondsByNetwork", "(Ljava/util/Map;)V", "GetSetLoadAdTimeoutSecondsByNetwork_Ljava_util_Map_Handler")]
		public virtual unsafe void SetLoadAdTimeoutSecondsByNetwork (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0)
		{
			// Produces a local reference to a java.util.Map for p0. This method owns that
			// reference, which is why the finally block deletes it.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLoadAdTimeoutSecondsByNetwork.(Ljava/util/Map;)V", this, __args);
			} finally {
				// Deleting the local reference in finally releases it even if the Java call
				// throws, so repeated calls do not use up the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the managed dictionary reachable until the call and the cleanup are both
				// done.
				GC.KeepAlive (p0);
			}
		}

	}
}
