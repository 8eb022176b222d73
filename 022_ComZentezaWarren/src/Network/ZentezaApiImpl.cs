/*
 * Exposes a Java network API class to managed code through JNI, with every call handing back a
 * Java Call object wrapped as ICall. Each managed method turns its strings into JNI local
 * references and passes object arguments as raw handles. It then invokes the Java method by its
 * name and signature through the shared static _members, and frees the local references in a
 * finally block. The static n_ methods run the other way: when Java calls one of these methods on
 * a managed subclass, they unwrap the handles and call the virtual managed method. Each
 * Get…Handler method lazily builds and caches the delegate for its n_ method. The public
 * constructor must create the Java object before any method is called, since every call dispatches
 * on this instance's handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Zenteza.Warren.Network;
using GoogleGson;
using Java.Interop;
using Square.OkHttp3;

namespace Com.Zenteza.Warren.Network
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']"
    [global::Android.Runtime.Register("com/zenteza/warren/network/ZentezaApiImpl", DoNotGenerateAcw = true)]
    public class ZentezaApiImpl : global::Java.Lang.Object, global::Com.Zenteza.Warren.Network.IZentezaApi
    {
        /// <summary>
        /// JNI class handle for the bound Java type, com/zenteza/warren/network/ZentezaApiImpl,
        /// shared by every instance through _members.
        /// </summary>
        internal static IntPtr class_ref {
            // Reads through _members, so the handle is valid only after the static _members field
            // is initialized, which happens when the type is first touched.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returning the shared static _members lets the Java.Interop runtime find cached class and
        /// method lookups for this type instead of resolving them per instance.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The Java class handle the runtime uses to decide whether an instance's real Java class
        /// is this declared class or a subclass of it.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass; together they let the runtime tell this exact
        /// type apart from managed subclasses.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an already existing Java object; transfer states whether this wrapper takes over
        /// the incoming reference or only borrows it.
        /// </summary>
        protected ZentezaApiImpl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/constructor[@name='ZentezaApiImpl' and count(parameter)=2 and parameter[1][@type='okhttp3.HttpUrl'] and parameter[2][@type='okhttp3.Call.Factory']]"
        [global::Android.Runtime.RegisterAttribute(".ctor", "(Lokhttp3/HttpUrl;Lokhttp3/Call$Factory;)V", "")]
        public unsafe ZentezaApiImpl(global::Square.OkHttp3.HttpUrl baseUrl, global::Square.OkHttp3.ICallFactory okHttpClient) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle here means a Java object is already bound to this peer. Creating a
            // second one would leave the first without a managed owner, so construction stops.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // The argument block lives on the stack and is valid only for the two JNI calls
                // below; no pointer to it may outlive this constructor.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null baseUrl or okHttpClient is passed as IntPtr.Zero, which the Java
                // constructor receives as null.
                __args [0] = new JniArgumentValue((baseUrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) baseUrl).Handle);
                __args [1] = new JniArgumentValue((okHttpClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) okHttpClient).Handle);
                // The constructor signature string must match the Java constructor exactly.
                // GetType() is passed so the runtime can allocate the Java class that matches the
                // actual managed type, which may be a subclass.
                var __r = _members.InstanceMethods.StartCreateInstance("(Lokhttp3/HttpUrl;Lokhttp3/Call$Factory;)V", GetType(), __args);
                // The handle is stored before FinishCreateInstance so the peer is already bound
                // when the Java constructor runs. TransferLocalRef hands the local reference to
                // this object, which keeps its own reference from then on.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor on the object allocated by StartCreateInstance, using
                // the same signature and argument block; the two steps must stay in this order.
                _members.InstanceMethods.FinishCreateInstance("(Lokhttp3/HttpUrl;Lokhttp3/Call$Factory;)V", this, __args);
            } finally {
                // Only raw handles went into the argument block, so both wrappers are kept
                // reachable until the JNI calls return. Otherwise they could be collected and
                // their Java references released mid-call.
                global::System.GC.KeepAlive(baseUrl);
                global::System.GC.KeepAlive(okHttpClient);
            }
        }

        /// <summary>
        /// Cache for the Ads callback delegate. It is null until the first handler lookup and
        /// reused afterwards, so each registration does not allocate a new delegate.
        /// </summary>
        static Delegate? cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
        /// <summary>
        /// Found by name from the third argument of the Register attribute on Ads. The runtime
        /// calls it when a managed subclass overriding Ads must be reachable from Java.
        /// </summary>
        static Delegate GetAds_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
        {
            // JNINativeWrapper.CreateDelegate wraps n_Ads so a managed exception is handled at the
            // JNI boundary instead of unwinding through native frames. The delegate type matches
            // n_Ads: environment, instance and three object handles in, one handle out.
            if (cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
                cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_L (n_Ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_));
            return cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
        }

        /// <summary>
        /// Entry point for Java calls into a managed override of Ads. Incoming handles are read
        /// with DoNotTransfer because they are JNI local references owned by the calling frame.
        /// </summary>
        static IntPtr n_Ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_path, IntPtr native_body)
        {
            // Looks up the managed peer bound to the Java instance. The ! assumes Java never calls
            // this on an object without a peer.
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer)!;
            // A Java null body arrives as IntPtr.Zero and becomes a null JsonObject here despite
            // the ! operator.
            global::GoogleGson.JsonObject body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
            // Ads is called virtually so a subclass override runs. ToLocalJniHandle gives Java a
            // fresh local reference to the returned Call, which the JNI caller then owns.
            var __ret = JNIEnv.ToLocalJniHandle (__this.Ads (ua, path, body));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='ads' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.google.gson.JsonObject']]"
        [Register ("ads", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetAds_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall Ads (string ua, string path, global::GoogleGson.JsonObject body)
        {
            // Both strings become new local references that this method owns. They are deleted in
            // the finally block, because local reference slots are limited while a thread stays in
            // managed code.
            var native_ua = JNIEnv.NewString (ua);
            var native_path = JNIEnv.NewString (path);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_path);
                // Passing IntPtr.Zero for a null body means the Java method receives null; no
                // managed check rejects it.
                __args [2] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
                // The key is the Java method name, a dot, then its JNI signature: two String
                // parameters, a JsonObject parameter and a Call return type. _members resolves it
                // once and caches the method ID for later calls.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("ads.(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", this, __args);
                // TransferLocalRef lets the wrapper take over the returned local reference, so it
                // is not deleted here. A null Java result comes back as null.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Runs whether the Java call returns or throws, so the string references are
                // always released; the returned Call reference is not touched because ownership
                // already moved to the wrapper.
                JNIEnv.DeleteLocalRef (native_ua);
                JNIEnv.DeleteLocalRef (native_path);
                // Keeps body reachable until the call finishes, since only its raw handle was
                // placed in the argument block.
                global::System.GC.KeepAlive (body);
            }
        }

        /// <summary>
        /// Caches the Config callback delegate; it stays null until GetConfig…Handler first runs.
        /// </summary>
        static Delegate? cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
        /// <summary>
        /// Resolved by name from the Register attribute on Config, and used when a managed subclass
        /// overrides Config.
        /// </summary>
        static Delegate GetConfig_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
        {
            // Uses the two-argument marshal delegate that matches n_Config: environment, instance,
            // ua and body handles, one handle out.
            if (cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
                cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_Config_Ljava_lang_String_Lcom_google_gson_JsonObject_));
            return cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_;
        }

        /// <summary>
        /// Converts the Java arguments into managed values without taking ownership, then forwards
        /// them to the virtual Config.
        /// </summary>
        static IntPtr n_Config_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_body)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            global::GoogleGson.JsonObject body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
            // The Call returned by the managed Config goes back to Java as a new local reference.
            var __ret = JNIEnv.ToLocalJniHandle (__this.Config (ua, body));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='config' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.google.gson.JsonObject']]"
        [Register ("config", "(Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetConfig_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall Config (string ua, global::GoogleGson.JsonObject body)
        {
            // Only ua needs a new local reference; body is passed by its existing handle.
            var native_ua = JNIEnv.NewString (ua);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
                // Same dispatch as Ads with a two-parameter signature. For example Config("a",
                // null) sends a string reference and IntPtr.Zero, and the Java method sees a null
                // body.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("config.(Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", this, __args);
                // Wraps the Java Call result and takes over its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Deletes the one string reference created above; body's handle belongs to its
                // wrapper and is only kept alive.
                JNIEnv.DeleteLocalRef (native_ua);
                global::System.GC.KeepAlive (body);
            }
        }

        /// <summary>
        /// Cache for the PingTPAT callback delegate, filled on first lookup.
        /// </summary>
        static Delegate? cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Looked up by name from the Register attribute on PingTPAT for managed overrides called
        /// from Java.
        /// </summary>
        static Delegate GetPingTPAT_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_L (n_PingTPAT_Ljava_lang_String_Ljava_lang_String_));
            return cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Both arguments are strings, so both are copied out of Java with GetString while the Java
        /// references stay owned by the caller.
        /// </summary>
        static IntPtr n_PingTPAT_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_url)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer)!;
            // Calls the virtual managed PingTPAT and returns its Call to Java as a fresh local
            // reference.
            var __ret = JNIEnv.ToLocalJniHandle (__this.PingTPAT (ua, url));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='pingTPAT' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("pingTPAT", "(Ljava/lang/String;Ljava/lang/String;)Lcom/zenteza/warren/network/Call;", "GetPingTPAT_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall PingTPAT (string ua, string url)
        {
            // Creates two local string references, released together in the finally block.
            var native_ua = JNIEnv.NewString (ua);
            var native_url = JNIEnv.NewString (url);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_url);
                // Both parameters are strings, so the argument block holds only references created
                // in this method.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("pingTPAT.(Ljava/lang/String;Ljava/lang/String;)Lcom/zenteza/warren/network/Call;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // No GC.KeepAlive is needed here because no managed wrapper's handle was put in
                // the argument block, only the two local references deleted here.
                JNIEnv.DeleteLocalRef (native_ua);
                JNIEnv.DeleteLocalRef (native_url);
            }
        }

        /// <summary>
        /// Cache for the ReportAd callback delegate, built at most once per handler lookup path.
        /// </summary>
        static Delegate? cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the third argument of the Register attribute on ReportAd.
        /// </summary>
        static Delegate GetReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
        {
            if (cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
                cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_L (n_ReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_));
            return cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
        }

        /// <summary>
        /// Java-to-managed entry for ReportAd. It has the same shape as n_Ads, but the Java
        /// arguments are forwarded to ReportAd.
        /// </summary>
        static IntPtr n_ReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_path, IntPtr native_body)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer)!;
            global::GoogleGson.JsonObject body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
            // The returned ICall becomes a new local reference for the JNI caller.
            var __ret = JNIEnv.ToLocalJniHandle (__this.ReportAd (ua, path, body));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='reportAd' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.google.gson.JsonObject']]"
        [Register ("reportAd", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall ReportAd (string ua, string path, global::GoogleGson.JsonObject body)
        {
            // The two string references are owned by this method until the finally block deletes
            // them.
            var native_ua = JNIEnv.NewString (ua);
            var native_path = JNIEnv.NewString (path);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_path);
                // For example ReportAd("x", "y", null) produces an argument block of two string
                // references and IntPtr.Zero.
                __args [2] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
                // Dispatches to the Java reportAd method by name and JNI signature; the signature
                // must stay identical to the one in the Register attribute.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("reportAd.(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Releases the string references even if the Java method throws, then keeps body
                // alive until this point.
                JNIEnv.DeleteLocalRef (native_ua);
                JNIEnv.DeleteLocalRef (native_path);
                global::System.GC.KeepAlive (body);
            }
        }

        /// <summary>
        /// Cache for the ReportNew callback delegate; it stays null until the first lookup.
        /// </summary>
        static Delegate? cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
        /// <summary>
        /// Resolved by name from the Register attribute on ReportNew, the only method here whose
        /// third argument is a map.
        /// </summary>
        static Delegate GetReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
        {
            if (cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
                cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_L (n_ReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_));
            return cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
        }

        /// <summary>
        /// native_query is a Java Map handle, not a JSON object, so it is wrapped as a
        /// string-to-string dictionary instead of through GetObject.
        /// </summary>
        static IntPtr n_ReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_path, IntPtr native_query)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer)!;
            // FromJniHandle wraps the incoming Map without taking ownership of the caller's
            // reference; a null Map yields null.
            global::System.Collections.Generic.IDictionary<string, string> query = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_query, JniHandleOwnership.DoNotTransfer)!;
            // Forwards to the virtual ReportNew and returns its Call to Java as a local reference.
            var __ret = JNIEnv.ToLocalJniHandle (__this.ReportNew (ua, path, query));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='reportNew' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map']]"
        [Register ("reportNew", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Lcom/zenteza/warren/network/Call;", "GetReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall ReportNew (string ua, string path, global::System.Collections.Generic.IDictionary<string, string> query)
        {
            var native_ua = JNIEnv.NewString (ua);
            var native_path = JNIEnv.NewString (path);
            // Turns the dictionary into a local reference to a Java Map. Unlike the JsonObject
            // methods, this creates a reference the method itself must delete.
            var native_query = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (query);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_path);
                __args [2] = new JniArgumentValue (native_query);
                // Signature key for reportNew: two Strings and a java.util.Map in, a Call out.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("reportNew.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Lcom/zenteza/warren/network/Call;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_ua);
                JNIEnv.DeleteLocalRef (native_path);
                // The map reference was created by this method, so it is deleted along with the
                // strings.
                JNIEnv.DeleteLocalRef (native_query);
                // Keeps the managed dictionary reachable until the Java call has finished with the
                // map handle made from it.
                global::System.GC.KeepAlive (query);
            }
        }

        /// <summary>
        /// Cache for the Ri callback delegate, filled the first time its handler is requested.
        /// </summary>
        static Delegate? cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
        /// <summary>
        /// Found by name from the Register attribute on Ri.
        /// </summary>
        static Delegate GetRi_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
        {
            if (cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
                cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_L (n_Ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_));
            return cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
        }

        /// <summary>
        /// Unwraps ua, path and body from the Java frame without ownership and passes them to the
        /// virtual Ri.
        /// </summary>
        static IntPtr n_Ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_path, IntPtr native_body)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer)!;
            global::GoogleGson.JsonObject body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
            // The Call from the managed Ri returns to Java as a new local reference.
            var __ret = JNIEnv.ToLocalJniHandle (__this.Ri (ua, path, body));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='ri' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.google.gson.JsonObject']]"
        [Register ("ri", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetRi_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall Ri (string ua, string path, global::GoogleGson.JsonObject body)
        {
            // Creates the two local string references that the finally block releases.
            var native_ua = JNIEnv.NewString (ua);
            var native_path = JNIEnv.NewString (path);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_path);
                __args [2] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
                // Calls the Java ri method by its exact name and signature; renaming either side
                // without the other breaks the lookup.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("ri.(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Releases both string references and keeps body alive through the call.
                JNIEnv.DeleteLocalRef (native_ua);
                JNIEnv.DeleteLocalRef (native_path);
                global::System.GC.KeepAlive (body);
            }
        }

        /// <summary>
        /// Cache for the SendLog callback delegate; it stays null until first use.
        /// </summary>
        static Delegate? cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute on SendLog and used for managed overrides reached from
        /// Java.
        /// </summary>
        static Delegate GetSendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
        {
            if (cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
                cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_L (n_SendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_));
            return cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
        }

        /// <summary>
        /// Same three-argument unwrapping as n_Ads, forwarded to SendLog.
        /// </summary>
        static IntPtr n_SendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_path, IntPtr native_body)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer)!;
            global::GoogleGson.JsonObject body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the managed result as a new local reference for the JNI caller.
            var __ret = JNIEnv.ToLocalJniHandle (__this.SendLog (ua, path, body));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='sendLog' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.google.gson.JsonObject']]"
        [Register ("sendLog", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetSendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall SendLog (string ua, string path, global::GoogleGson.JsonObject body)
        {
            // The ua and path strings become local references owned here until the finally block.
            var native_ua = JNIEnv.NewString (ua);
            var native_path = JNIEnv.NewString (path);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_path);
                __args [2] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
                // Dispatches to the Java sendLog method through the method ID cached in _members.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendLog.(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Frees the string references on every exit path and keeps body reachable until
                // the call has returned.
                JNIEnv.DeleteLocalRef (native_ua);
                JNIEnv.DeleteLocalRef (native_path);
                global::System.GC.KeepAlive (body);
            }
        }

        /// <summary>
        /// Cache for the WillPlayAd callback delegate, created lazily by the handler below.
        /// </summary>
        static Delegate? cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
        /// <summary>
        /// Resolved by name from the Register attribute on WillPlayAd.
        /// </summary>
        static Delegate GetWillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
        {
            if (cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
                cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_L (n_WillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_));
            return cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
        }

        /// <summary>
        /// Converts the three Java arguments without taking ownership and calls the virtual
        /// WillPlayAd.
        /// </summary>
        static IntPtr n_WillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ua, IntPtr native_path, IntPtr native_body)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ZentezaApiImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string ua = JNIEnv.GetString (native_ua, JniHandleOwnership.DoNotTransfer)!;
            string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer)!;
            global::GoogleGson.JsonObject body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
            // Sends the managed result back to Java as a fresh local reference.
            var __ret = JNIEnv.ToLocalJniHandle (__this.WillPlayAd (ua, path, body));
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='ZentezaApiImpl']/method[@name='willPlayAd' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.google.gson.JsonObject']]"
        [Register ("willPlayAd", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetWillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler")]
        public virtual unsafe global::Com.Zenteza.Warren.Network.ICall WillPlayAd (string ua, string path, global::GoogleGson.JsonObject body)
        {
            // Creates the string references released in the finally block below.
            var native_ua = JNIEnv.NewString (ua);
            var native_path = JNIEnv.NewString (path);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_ua);
                __args [1] = new JniArgumentValue (native_path);
                __args [2] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
                // Invokes the Java willPlayAd method with the same three-argument layout as Ads,
                // ReportAd, Ri and SendLog.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("willPlayAd.(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_ua);
                // Deletes both string references and holds body alive until the Java call has
                // returned.
                JNIEnv.DeleteLocalRef (native_path);
                global::System.GC.KeepAlive (body);
            }
        }

        /// <summary>
        /// The single shared member table for this type, pairing the Java class name with the
        /// managed type. Every constructor, property and method call above reads class and method
        /// lookups through it, so the Java class name must match the one in the Register attribute
        /// on the class.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/zenteza/warren/network/ZentezaApiImpl", typeof (ZentezaApiImpl));
    }
}
