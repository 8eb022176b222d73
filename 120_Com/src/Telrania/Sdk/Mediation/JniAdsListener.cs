/*
 * Wraps a Java listener class with eight callback methods so that managed code can call them and
 * managed subclasses can override them. Each callback works in two directions. Calling the public
 * virtual method from C# turns its arguments into JNI values and invokes the Java method through
 * the shared peer members. When Java calls the method on an instance of a managed subclass, the
 * call arrives at the static n_ method, which rebuilds managed arguments and dispatches to the
 * override. The Register attributes link each managed method to its Java name, its JNI signature
 * and the Get…Handler connector that supplies the callback delegate. Every member relies on the
 * single static _members object, which holds the Java class reference and caches method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']"
	[global::Android.Runtime.Register ("com/telrania/sdk/mediation/JniAdsListener", DoNotGenerateAcw=true)]
	public class JniAdsListener : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep, global::Com.Telrania.Sdk.Mediation.IAdsListener {
		/// <summary>
		/// One instance is shared by every member of the class. It resolves the Java class from its
		/// JNI name and caches method IDs, keyed by the "name.signature" strings passed to
		/// InstanceMethods, so each Java method is looked up only once.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/JniAdsListener", typeof (JniAdsListener));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared peer type reference. It is
		/// internal so that other code in this assembly can make class-level JNI calls without
		/// resolving the class again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared object makes base-class helpers use the same class reference and
		/// method cache as the callbacks below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's type against ThresholdType and ThresholdClass to
		/// choose between a virtual and a non-virtual Java call; both report this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered with _members; for an instance of a subclass this differs
		/// from GetType().
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor. The runtime uses it when a Java object with no managed peer must
		/// be wrapped, for example when GetObject meets a Java-created instance in one of the n_
		/// callbacks. The transfer argument decides whether the wrapper takes ownership of the
		/// passed reference.
		/// </summary>
		protected JniAdsListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe JniAdsListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first and the runtime
			// is activating the managed peer; allocating a second Java object here would orphan
			// the first.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() instead of this class means that a managed subclass gets an
			// instance of its own Java wrapper class, so Java calls on it reach the overrides.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle has to be bound before the Java constructor runs in FinishCreateInstance,
			// so that any callback it makes into overridden methods finds this managed peer.
			// TransferLocalRef lets the wrapper take over the local reference returned by
			// StartCreateInstance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the no-argument Java constructor, the "()V" signature, on the object allocated
			// above.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the onClicked callback. It stays null until first requested, and the
		/// static field keeps the delegate reachable for as long as native code may call through
		/// it.
		/// </summary>
		static Delegate cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of OnClicked. The runtime calls it when
		/// registering native methods for a managed subclass, and it creates the wrapped delegate
		/// only on the first call. JNINativeWrapper.CreateDelegate adds the runtime's exception
		/// handling, so a managed exception does not unwind through the Java frames.
		/// </summary>
		static Delegate GetOnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_OnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_);
			return cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to onClicked on a managed subclass instance. The IntPtr
		/// arguments are JNI local references owned by the calling Java frame, which is why every
		/// conversion below uses DoNotTransfer: the frame releases them when the call returns.
		/// </summary>
		static void n_OnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// Finds the managed peer that belongs to the Java receiver, or creates one through the
			// activation constructor if none exists yet.
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The AdType argument is wrapped as a managed object rather than converted to a
			// string, because its JNI type in the signature is a class reference.
			global::Com.Telrania.Sdk.Mediation.AdType p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdType> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so the override in the subclass runs. A subclass that calls
			// base.OnClicked goes back out to the Java implementation.
			__this.OnClicked (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onClicked' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onClicked", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", "GetOnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnClicked (string p0, global::Com.Telrania.Sdk.Mediation.AdType p1, string p2, string p3)
		{
			// Each string becomes a new JNI local reference that this method owns, which is why
			// the finally block deletes all three. p1 is not converted because it already wraps a
			// Java object.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				// The array holds one slot per Java parameter, in the exact order of the JNI
				// signature; a mismatch in order or count would pass values to the wrong Java
				// parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				// A null managed AdType is sent as a zero handle, which Java receives as null.
				// Otherwise the existing Java reference of the wrapper is passed without making a
				// new reference.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// Looks up the method ID by its "name.signature" key in the _members cache. The
				// call is virtual when this object is exactly JniAdsListener and non-virtual when
				// it is a managed subclass, so an override calling its base does not re-enter
				// itself through Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onClicked.(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even when the Java call throws, so the string local references are released
				// either way. Local references are limited per frame, so skipping this in a
				// frequently called callback could exhaust them.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				// Keeps the AdType wrapper reachable until the Java call has finished. Otherwise
				// the collector could finalize it and release the Java reference whose raw handle
				// is still in __args.
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for onClosed. Its native signature has a trailing JNI boolean, marked Z,
		/// after the four reference arguments.
		/// </summary>
		static Delegate cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, create-once connector pattern as the onClicked handler, using a delegate type
		/// whose last parameter is a boolean.
		/// </summary>
		static Delegate GetOnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLZ_V) n_OnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The boolean p4 arrives as a plain value, not a JNI reference, so unlike the other
		/// arguments it needs no conversion or ownership handling.
		/// </summary>
		static void n_OnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, bool p4)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdType p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdType> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// Dispatches to OnClosed on the managed peer, passing the boolean through unchanged.
			__this.OnClosed (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onClosed' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean']]"
		[global::Android.Runtime.Register ("onClosed", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Z)V", "GetOnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public virtual unsafe void OnClosed (string p0, global::Com.Telrania.Sdk.Mediation.AdType p1, string p2, string p3, bool p4)
		{
			// Only the three string arguments need new local references here; the AdType wrapper
			// supplies its own handle and the boolean is passed by value.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// The boolean goes straight into its argument slot with no handle, so it has
				// nothing to release in the finally block.
				__args [4] = new JniArgumentValue (p4);
				// The "Z" before ")V" in the key matches the boolean in slot 4; a key that
				// disagreed with the argument layout would select a different Java method or fail
				// the lookup.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onClosed.(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
				// Releases the three string references. The boolean holds no reference, so it
				// needs no cleanup.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for onFailedToShow. This callback has five reference arguments, the last
		/// of them an AdError object.
		/// </summary>
		static Delegate cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate once and returns it from then on; the runtime reaches this
		/// method through the connector name in the Register attribute of OnFailedToShow.
		/// </summary>
		static Delegate GetOnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_Handler ()
		{
			if (cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ == null)
				cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLL_V) n_OnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_);
			return cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_;
		}

		/// <summary>
		/// All five payload arguments are local references lent by the Java caller, so none of the
		/// conversions below takes ownership.
		/// </summary>
		static void n_OnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdType p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdType> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// AdError is wrapped the same way as AdType, through GetObject, because the signature
			// declares it as a class reference and not as a string.
			global::Com.Telrania.Sdk.Mediation.AdError p4 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdError> (native_p4, JniHandleOwnership.DoNotTransfer);
			// Passes the rebuilt managed values to OnFailedToShow in the same order as the Java
			// parameters.
			__this.OnFailedToShow (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onFailedToShow' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='com.telrania.sdk.mediation.AdError']]"
		[global::Android.Runtime.Register ("onFailedToShow", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_Handler")]
		public virtual unsafe void OnFailedToShow (string p0, global::Com.Telrania.Sdk.Mediation.AdType p1, string p2, string p3, global::Com.Telrania.Sdk.Mediation.AdError p4)
		{
			// As in the other callbacks, strings get owned local references while the two object
			// wrappers lend their existing handles.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// The null check mirrors slot 1: a null AdError reaches Java as null instead of
				// causing a dereference of the wrapper.
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Dispatches through the method-ID cache; the signature key ends with the AdError
				// class descriptor to match slot 4.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onFailedToShow.(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/AdError;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				// Both object wrappers, AdType and AdError, must stay alive until after the Java
				// call, since only their raw handles were placed in __args.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p4);
			}
		}

		/// <summary>
		/// Cached delegate for onImpression, which has the same four-argument shape as onClicked.
		/// </summary>
		static Delegate cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for onImpression. It reuses the same delegate type as onClicked because the
		/// two native signatures match.
		/// </summary>
		static Delegate GetOnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_OnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_);
			return cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to onImpression on a managed subclass instance; it rebuilds
		/// three strings and one AdType wrapper.
		/// </summary>
		static void n_OnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdType p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdType> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch to the managed OnImpression override.
			__this.OnImpression (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onImpression' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onImpression", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", "GetOnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnImpression (string p0, global::Com.Telrania.Sdk.Mediation.AdType p1, string p2, string p3)
		{
			// Allocates owned local references for the three string arguments; the finally block
			// below deletes them.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// The Java call uses the same signature shape as onClicked; only the method name
				// in the key differs, so each name caches its own method ID.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onImpression.(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the string references and then keeps the AdType wrapper alive until the
				// call has returned.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for onOpened, again with the four-argument shape of onClicked.
		/// </summary>
		static Delegate cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the wrapped delegate that native registration needs for
		/// onOpened.
		/// </summary>
		static Delegate GetOnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_OnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_);
			return cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java arguments for onOpened without taking ownership of the caller's local
		/// references.
		/// </summary>
		static void n_OnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdType p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdType> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// Hands the call on to the managed OnOpened, which may be an override.
			__this.OnOpened (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onOpened' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onOpened", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", "GetOnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnOpened (string p0, global::Com.Telrania.Sdk.Mediation.AdType p1, string p2, string p3)
		{
			// The three string arguments become local references owned by this method.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// Invokes onOpened. The finally block that follows runs whether or not Java
				// throws.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onOpened.(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for onRewardedVideoCompleted. All three of its arguments are strings,
		/// with no AdType.
		/// </summary>
		static Delegate cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for onRewardedVideoCompleted, using a delegate type with three reference
		/// parameters after the environment and receiver.
		/// </summary>
		static Delegate GetOnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// With string-only arguments there are no object wrappers to look up; each argument is
		/// converted into a managed string.
		/// </summary>
		static void n_OnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// Dispatches the three strings to OnRewardedVideoCompleted in their original order.
			__this.OnRewardedVideoCompleted (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onRewardedVideoCompleted' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onRewardedVideoCompleted", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnRewardedVideoCompleted (string p0, string p1, string p2)
		{
			// All three arguments need new local references, because none of them comes from an
			// existing Java object wrapper.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// Java method signature for the three-string call; the key must match the
				// stackalloc layout of three slots.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onRewardedVideoCompleted.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// No GC.KeepAlive is needed here: every handle in __args is a local reference this
				// method created, and none depends on a managed wrapper staying alive.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Cached delegate for onStateChanged. Its arguments mix two object wrappers, AdType and
		/// AdState, with two strings.
		/// </summary>
		static Delegate cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the onStateChanged delegate on first use. It uses the same four-reference
		/// delegate type as onClicked, since all four arguments are references.
		/// </summary>
		static Delegate GetOnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_Handler ()
		{
			if (cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ == null)
				cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_OnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_);
			return cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_;
		}

		/// <summary>
		/// Arguments 1 and 2 are wrapped as objects and arguments 0 and 3 are converted to strings,
		/// matching the types in the JNI signature.
		/// </summary>
		static void n_OnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Sdk.Mediation.AdType p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdType> (native_p1, JniHandleOwnership.DoNotTransfer);
			// AdState is a class reference in the signature, so it is wrapped through GetObject
			// rather than read as a string.
			global::Com.Telrania.Sdk.Mediation.AdState p2 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdState> (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnStateChanged (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='onStateChanged' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='com.telrania.sdk.mediation.AdState'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onStateChanged", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Lcom/telrania/sdk/mediation/AdState;Ljava/lang/String;)V", "GetOnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_Handler")]
		public virtual unsafe void OnStateChanged (string p0, global::Com.Telrania.Sdk.Mediation.AdType p1, global::Com.Telrania.Sdk.Mediation.AdState p2, string p3)
		{
			// Only p0 and p3 are strings, so only two local references are created and later
			// deleted.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// AdState follows the same null-to-zero-handle rule as AdType in the slot before
				// it.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (native_p3);
				// The key lists AdType before AdState, matching slots 1 and 2; swapping them would
				// not select this Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onStateChanged.(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Lcom/telrania/sdk/mediation/AdState;Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the two string references; the wrapper handles were borrowed and are
				// not deleted here.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p3);
				// Both wrappers are kept reachable until after the call so that their borrowed
				// handles stay valid.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Cached delegate for sendEventToCpp, the widest callback here, with six string arguments.
		/// </summary>
		static Delegate cb_sendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for sendEventToCpp. Its delegate type has six reference parameters after the
		/// environment and receiver.
		/// </summary>
		static Delegate GetSendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_sendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_sendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLLL_V) n_SendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_sendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives six Java strings as borrowed local references and converts each one into a
		/// managed string.
		/// </summary>
		static void n_SendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
		{
			global::Com.Telrania.Sdk.Mediation.JniAdsListener __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.JniAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = global::Android.Runtime.JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			string p5 = global::Android.Runtime.JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
			// Passes the six strings to SendEventToCpp in the order the Java side supplied them.
			__this.SendEventToCpp (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='JniAdsListener']/method[@name='sendEventToCpp' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("sendEventToCpp", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSendEventToCpp_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SendEventToCpp (string p0, string p1, string p2, string p3, string p4, string p5)
		{
			// Six owned local references are created here, one per string argument, and all six
			// are released in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewString (p4);
			IntPtr native_p5 = global::Android.Runtime.JNIEnv.NewString (p5);
			try {
				// Six slots, one for each string, in parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (native_p5);
				// The call is virtual or non-virtual on the same rule as the other callbacks,
				// depending on whether this object is exactly JniAdsListener.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sendEventToCpp.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Every reference created above is deleted, so a call that throws still returns
				// the frame's local-reference budget. No wrappers are involved, so no GC.KeepAlive
				// calls follow.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p5);
			}
		}
	}
}
