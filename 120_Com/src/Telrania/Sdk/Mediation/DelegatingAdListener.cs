/*
 * Wraps the Java class com/telrania/sdk/mediation/DelegatingAdListener so that managed code can
 * construct it, call its listener methods and read or write its fields a and b through JNI. Calls
 * run in two directions. Each public virtual method passes its argument, if any, as a
 * JniArgumentValue and invokes the Java method with the same name and signature. Each static n_
 * method receives a call from Java, wraps the raw handles as managed objects and forwards to that
 * virtual method, so an override in a managed subclass takes part. All lookups share the static
 * _members cache, and each callback delegate is built on first request and then reused.
 */
using System;
using System.Text;
using Com.Telrania.Sdk.Common.Proguard;
using Java.Interop;
using Android.Runtime;
namespace Com.Telrania.Sdk.Mediation
{
    /// <summary>
    /// <para>An AdListener implementation that delegates its methods to another listener.</para>
    /// </summary>
    /// <remarks>
    /// <para>An AdListener implementation that delegates its methods to another listener.</para>
    /// </remarks>
    [global::Android.Runtime.RegisterAttribute ("com/telrania/sdk/mediation/DelegatingAdListener", DoNotGenerateAcw=true)]
    public class DelegatingAdListener : global::Java.Lang.Object, global::Com.Telrania.Sdk.Mediation.IAdListener, global::Com.Telrania.Sdk.Common.Proguard.IKeepMethods {
    	/// <summary>
    	/// Returns the JNI class reference that _members resolved from the Java class name;
    	/// ThresholdClass exposes it to the base type.
    	/// </summary>
    	internal static IntPtr class_ref {
    		get {
    			return _members.JniPeerType.PeerReference.Handle;
    		}
    	}

    	/// <summary>
    	/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
    	/// managed type this wrapper binds, so that a subclass instance still resolves these
    	/// members against DelegatingAdListener.
    	/// </summary>
    	protected override IntPtr ThresholdClass {
    		get { return class_ref; }
    	}

    	protected override global::System.Type ThresholdType {
    		get { return typeof (DelegatingAdListener); }
    	}

    	/// <summary>
    	/// Used by the runtime to wrap a Java object that already exists; transfer says whether
    	/// this wrapper takes over the given reference or leaves it with the caller.
    	/// </summary>
    	protected DelegatingAdListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    	{
    	}

    	[Register (".ctor", "(Ljava/lang/String;)V", "")]
    	public unsafe DelegatingAdListener (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    	{
    		// A nonzero handle means the Java peer already exists, for example when Java built the
    		// object and the runtime is creating its managed side, so a second Java instance must
    		// not be created.
    		if (Handle != IntPtr.Zero)
    			return;

    		// The Java copy of p0 is a local reference owned here, and the finally block frees it
    		// whether or not construction throws.
    		IntPtr native_p0 = JNIEnv.NewString (p0);
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			__args [0] = new JniArgumentValue (native_p0);
    			// Passing GetType() rather than the declared type lets a managed subclass get an
    			// instance of its own Java class. The start step either fully constructs the
    			// object (for the exact type) or only allocates it (for a subclass), and the
    			// finish step then runs the constructor. SetHandle sits between the two so that
    			// the wrapper owns the reference first.
    			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
    			// TransferLocalRef lets the wrapper take over the new local reference as its own
    			// handle instead of leaking it.
    			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
    			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
    		} finally {
    			JNIEnv.DeleteLocalRef (native_p0);
    		}
    	}

    	/// <summary>
    	/// Cached delegate for Java-to-managed onClicked calls; it stays null until
    	/// GetOnClickedHandler first runs.
    	/// </summary>
    	static Delegate cb_onClicked;
    #pragma warning disable 0169
    	/// <summary>
    	/// Named as the connector in OnClicked's Register attribute, so the runtime calls it when
    	/// registering native methods for a managed subclass; the static field keeps the delegate
    	/// reachable while Java may call it.
    	/// </summary>
    	static Delegate GetOnClickedHandler ()
    	{
    		if (cb_onClicked == null)
    			cb_onClicked = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClicked);
    		return cb_onClicked;
    	}

    	/// <summary>
    	/// Entry point from Java: finds the managed peer of native__this without taking ownership
    	/// of the reference JNI passed in, then dispatches virtually so that a subclass override
    	/// runs.
    	/// </summary>
    	static void n_OnClicked (IntPtr jnienv, IntPtr native__this)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		__this.OnClicked ();
    	}
    #pragma warning restore 0169

    	[Register ("onClicked", "()V", "GetOnClickedHandler")]
    	public virtual unsafe void OnClicked ()
    	{
    		// __id joins the Java method name and JNI signature with a dot; _members uses it as
    		// the key to find and cache the method ID.
    		const string __id = "onClicked.()V";
    		try {
    			// Makes a normal virtual call when this is exactly DelegatingAdListener. For a
    			// managed subclass it makes a nonvirtual call instead, so base.OnClicked() inside
    			// an override reaches the Java body rather than looping back through n_OnClicked.
    			// null means the method takes no arguments.
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    		} finally {
    		}
    	}

    	/// <summary>
    	/// Cached delegate for onClosed calls from Java, created on first use by
    	/// GetOnClosedHandler.
    	/// </summary>
    	static Delegate cb_onClosed;
    #pragma warning disable 0169
    	static Delegate GetOnClosedHandler ()
    	{
    		if (cb_onClosed == null)
    			cb_onClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClosed);
    		return cb_onClosed;
    	}

    	/// <summary>
    	/// Called from Java; it resolves the peer without ownership and forwards to the virtual
    	/// OnClosed.
    	/// </summary>
    	static void n_OnClosed (IntPtr jnienv, IntPtr native__this)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		__this.OnClosed ();
    	}
    #pragma warning restore 0169

    	[Register ("onClosed", "()V", "GetOnClosedHandler")]
    	public virtual unsafe void OnClosed ()
    	{
    		const string __id = "onClosed.()V";
    		try {
    			// No arguments are passed; the call follows the same virtual or nonvirtual rule as
    			// OnClicked.
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    		} finally {
    		}
    	}

    	static Delegate cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_;
    #pragma warning disable 0169
    	static Delegate GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler ()
    	{
    		if (cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ == null)
    			cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_);
    		return cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_;
    	}

    	/// <summary>
    	/// Called from Java with one object argument; both handles are wrapped without ownership
    	/// transfer because JNI still owns those references.
    	/// </summary>
    	static void n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		// The AdError handle is wrapped as its managed peer, reusing an existing wrapper where
    		// the runtime has one.
    		global::Com.Telrania.Sdk.Mediation.AdError p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdError> (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.OnFailedToLoad (p0);
    	}
    #pragma warning restore 0169

    	[Register ("onFailedToLoad", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler")]
    	public virtual unsafe void OnFailedToLoad (global::Com.Telrania.Sdk.Mediation.AdError p0)
    	{
    		const string __id = "onFailedToLoad.(Lcom/telrania/sdk/mediation/AdError;)V";
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			// A null error is sent to Java as a zero handle; otherwise the wrapper's existing
    			// handle is passed, so no new reference is created or has to be freed.
    			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    		} finally {
    			// Keeps p0's wrapper alive until the Java call returns, because only its raw
    			// handle is on the stack and the wrapper could otherwise be finalized mid-call,
    			// releasing that handle.
    			GC.KeepAlive (p0);
    		}
    	}

    	static Delegate cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_;
    #pragma warning disable 0169
    	static Delegate GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler ()
    	{
    		if (cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_ == null)
    			cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_);
    		return cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_;
    	}

    	static void n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		// Same pattern as n_OnFailedToLoad: the peer and the AdError are resolved without
    		// ownership, then OnFailedToShow is dispatched virtually.
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		global::Com.Telrania.Sdk.Mediation.AdError p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdError> (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.OnFailedToShow (p0);
    	}
    #pragma warning restore 0169

    	[Register ("onFailedToShow", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler")]
    	public virtual unsafe void OnFailedToShow (global::Com.Telrania.Sdk.Mediation.AdError p0)
    	{
    		const string __id = "onFailedToShow.(Lcom/telrania/sdk/mediation/AdError;)V";
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			// A null p0 becomes a zero handle; a non-null p0 lends its handle for the duration
    			// of the call.
    			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    		} finally {
    			// Keeps p0 alive while its handle is in use by JNI.
    			GC.KeepAlive (p0);
    		}
    	}

    	static Delegate cb_onImpression;
    #pragma warning disable 0169
    	static Delegate GetOnImpressionHandler ()
    	{
    		if (cb_onImpression == null)
    			cb_onImpression = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnImpression);
    		return cb_onImpression;
    	}

    	/// <summary>
    	/// Called from Java; it forwards to the virtual OnImpression on the managed peer.
    	/// </summary>
    	static void n_OnImpression (IntPtr jnienv, IntPtr native__this)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		__this.OnImpression ();
    	}
    #pragma warning restore 0169

    	[Register ("onImpression", "()V", "GetOnImpressionHandler")]
    	public virtual unsafe void OnImpression ()
    	{
    		const string __id = "onImpression.()V";
    		try {
    			// No arguments are passed; a managed subclass gets the nonvirtual call to the Java
    			// body.
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    		} finally {
    		}
    	}

    	static Delegate cb_onLoaded_Ljava_lang_String_;
    #pragma warning disable 0169
    	static Delegate GetOnLoaded_Ljava_lang_String_Handler ()
    	{
    		if (cb_onLoaded_Ljava_lang_String_ == null)
    			cb_onLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnLoaded_Ljava_lang_String_);
    		return cb_onLoaded_Ljava_lang_String_;
    	}

    	/// <summary>
    	/// Called from Java with a string argument.
    	/// </summary>
    	static void n_OnLoaded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		// Copies the Java string into a managed string; the JNI reference stays owned by the
    		// caller.
    		string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.OnLoaded (p0);
    	}
    #pragma warning restore 0169

    	[Register ("onLoaded", "(Ljava/lang/String;)V", "GetOnLoaded_Ljava_lang_String_Handler")]
    	public virtual unsafe void OnLoaded (string p0)
    	{
    		const string __id = "onLoaded.(Ljava/lang/String;)V";
    		// Converts p0 into a new Java string whose local reference this method owns, so the
    		// finally block must delete it even if the call throws.
    		IntPtr native_p0 = JNIEnv.NewString (p0);
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			__args [0] = new JniArgumentValue (native_p0);
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    		} finally {
    			JNIEnv.DeleteLocalRef (native_p0);
    		}
    	}

    	static Delegate cb_onNoLongerAvailable;
    #pragma warning disable 0169
    	static Delegate GetOnNoLongerAvailableHandler ()
    	{
    		if (cb_onNoLongerAvailable == null)
    			cb_onNoLongerAvailable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnNoLongerAvailable);
    		return cb_onNoLongerAvailable;
    	}

    	/// <summary>
    	/// Called from Java; it forwards to the virtual OnNoLongerAvailable on the managed peer.
    	/// </summary>
    	static void n_OnNoLongerAvailable (IntPtr jnienv, IntPtr native__this)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		__this.OnNoLongerAvailable ();
    	}
    #pragma warning restore 0169

    	[Register ("onNoLongerAvailable", "()V", "GetOnNoLongerAvailableHandler")]
    	public virtual unsafe void OnNoLongerAvailable ()
    	{
    		const string __id = "onNoLongerAvailable.()V";
    		try {
    			// No arguments are passed; the same virtual or nonvirtual dispatch rule applies.
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    		} finally {
    		}
    	}

    	static Delegate cb_onOpened;
    #pragma warning disable 0169
    	static Delegate GetOnOpenedHandler ()
    	{
    		if (cb_onOpened == null)
    			cb_onOpened = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnOpened);
    		return cb_onOpened;
    	}

    	/// <summary>
    	/// Called from Java; it forwards to the virtual OnOpened on the managed peer.
    	/// </summary>
    	static void n_OnOpened (IntPtr jnienv, IntPtr native__this)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		__this.OnOpened ();
    	}
    #pragma warning restore 0169

    	[Register ("onOpened", "()V", "GetOnOpenedHandler")]
    	public virtual unsafe void OnOpened ()
    	{
    		const string __id = "onOpened.()V";
    		try {
    			// No arguments are passed; the same virtual or nonvirtual dispatch rule applies.
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    		} finally {
    		}
    	}

    	static Delegate cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_;
    #pragma warning disable 0169
    	static Delegate GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler ()
    	{
    		if (cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ == null)
    			cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_);
    		return cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_;
    	}

    	static void n_OnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		// The Reward handle is wrapped as its managed peer without taking ownership.
    		global::Com.Telrania.Sdk.Mediation.Reward p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.Reward> (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.OnRewardedVideoCompleted (p0);
    	}
    #pragma warning restore 0169

    	[Register ("onRewardedVideoCompleted", "(Lcom/telrania/sdk/mediation/Reward;)V", "GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler")]
    	public virtual unsafe void OnRewardedVideoCompleted (global::Com.Telrania.Sdk.Mediation.Reward p0)
    	{
    		const string __id = "onRewardedVideoCompleted.(Lcom/telrania/sdk/mediation/Reward;)V";
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			// A null reward becomes a zero handle; otherwise the wrapper's handle is lent for
    			// the call.
    			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    		} finally {
    			// Keeps the Reward wrapper alive until Java has finished with its handle.
    			GC.KeepAlive (p0);
    		}
    	}

    	static Delegate cb_setListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_;
    #pragma warning disable 0169
    	static Delegate GetSetListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_Handler ()
    	{
    		if (cb_setListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_ == null)
    			cb_setListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_);
    		return cb_setListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_;
    	}

    	static void n_SetListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		// Resolving the handle as the IAdListener interface still yields a usable wrapper when
    		// the Java listener has no managed peer yet.
    		global::Com.Telrania.Sdk.Mediation.IAdListener p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.IAdListener> (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.SetListenerToDelegateTo (p0);
    	}
    #pragma warning restore 0169

    	[Register ("setListenerToDelegateTo", "(Lcom/telrania/sdk/mediation/AdListener;)V", "GetSetListenerToDelegateTo_Lcom_telrania_sdk_mediation_AdListener_Handler")]
    	public virtual unsafe void SetListenerToDelegateTo (global::Com.Telrania.Sdk.Mediation.IAdListener p0)
    	{
    		const string __id = "setListenerToDelegateTo.(Lcom/telrania/sdk/mediation/AdListener;)V";
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			// p0 must be a Java.Lang.Object underneath, because the cast throws
    			// InvalidCastException for an IAdListener that is not one; a null p0 is sent as a
    			// zero handle.
    			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    		} finally {
    			// Keeps the listener wrapper alive until the Java call returns.
    			GC.KeepAlive (p0);
    		}
    	}

    	static Delegate cb_setPlacementName_Ljava_lang_String_;
    #pragma warning disable 0169
    	static Delegate GetSetPlacementName_Ljava_lang_String_Handler ()
    	{
    		if (cb_setPlacementName_Ljava_lang_String_ == null)
    			cb_setPlacementName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPlacementName_Ljava_lang_String_);
    		return cb_setPlacementName_Ljava_lang_String_;
    	}

    	static void n_SetPlacementName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		global::Com.Telrania.Sdk.Mediation.DelegatingAdListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.DelegatingAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		// Copies the Java string into a managed string without taking over its reference.
    		string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.SetPlacementName (p0);
    	}
    #pragma warning restore 0169

    	[Register ("setPlacementName", "(Ljava/lang/String;)V", "GetSetPlacementName_Ljava_lang_String_Handler")]
    	public virtual unsafe void SetPlacementName (string p0)
    	{
    		const string __id = "setPlacementName.(Ljava/lang/String;)V";
    		// The new Java string is a local reference owned here and freed in finally.
    		IntPtr native_p0 = JNIEnv.NewString (p0);
    		try {
    			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
    			__args [0] = new JniArgumentValue (native_p0);
    			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    		} finally {
    			JNIEnv.DeleteLocalRef (native_p0);
    		}
    	}

    	/// <summary>
    	/// Reads and writes the Java instance field a, of type AdListener, directly through JNI
    	/// field access rather than through any Java method.
    	/// </summary>
    	[Register ("a")]
    	protected global::Com.Telrania.Sdk.Mediation.IAdListener A {
    		get {
    			const string __id = "a.Lcom/telrania/sdk/mediation/AdListener;";
    			// GetObjectValue returns a fresh local reference. TransferLocalRef hands it to
    			// GetObject, which releases it after wrapping so that repeated reads do not pile
    			// up local references.
    			var __v = _members.InstanceFields.GetObjectValue (__id, this);
    			return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.IAdListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    		set {
    			const string __id = "a.Lcom/telrania/sdk/mediation/AdListener;";
    			// Makes a local reference for value only for the store; it is deleted afterwards,
    			// and the Java field keeps its own reference to the object.
    			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
    			try {
    				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
    			} finally {
    				JNIEnv.DeleteLocalRef (native_value);
    			}
    		}
    	}

    	/// <summary>
    	/// Reads and writes the Java string field b directly through JNI field access.
    	/// </summary>
    	[Register ("b")]
    	protected string B {
    		get {
    			const string __id = "b.Ljava/lang/String;";
    			var __v = _members.InstanceFields.GetObjectValue (__id, this);
    			// The field value arrives as a new local reference; TransferLocalRef lets
    			// GetString free it once the text is copied.
    			return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
    		}
    		set {
    			const string __id = "b.Ljava/lang/String;";
    			// The Java string made for value is a local reference that is deleted after the
    			// store.
    			IntPtr native_value = JNIEnv.NewString (value);
    			try {
    				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
    			} finally {
    				JNIEnv.DeleteLocalRef (native_value);
    			}
    		}
    	}

    	/// <summary>
    	/// Built once per type from the JNI class name. It looks up method and field IDs by the
    	/// __id strings and caches them, and every member of this class goes through it.
    	/// </summary>
    	static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/DelegatingAdListener", typeof (DelegatingAdListener));
    	/// <summary>
    	/// Returning _members makes the Java.Lang.Object base use this class's lookups and class
    	/// reference.
    	/// </summary>
    	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    		get { return _members; }
    	}
    }
}
