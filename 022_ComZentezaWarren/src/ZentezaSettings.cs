/*
 * Wraps a Java settings object and its builder. The settings class only reads five values, two
 * flags and three long sizes, by calling Java getter methods. The Builder calls Java setter
 * methods that each return a Builder for chaining and ends with Build, which returns the settings
 * object. Settings can't be constructed from C# outside this assembly because its only constructor
 * is internal and takes an existing Java reference, so Build is the way to get one. Every Builder
 * method also has a static entry point and a lazily cached delegate, named in its Register
 * attribute, through which Java reaches the managed method, so an override in a managed subclass
 * runs.
 */
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Zenteza.Warren
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings']"
    [global::Android.Runtime.Register("com/zenteza/warren/ZentezaSettings", DoNotGenerateAcw = true)]
    public sealed class ZentezaSettings : global::Java.Lang.Object
    {
        /// <summary>
        /// Method lookups in the getters below are resolved against this table by name plus JNI
        /// signature.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/ZentezaSettings", typeof(ZentezaSettings));

        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        protected override IntPtr ThresholdClass
        {
            get
            {
                // The class is sealed, so the runtime type of an instance is always exactly the
                // type that ThresholdType reports.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Internal, so code outside this assembly gets instances only from Java, such as the
        /// object Builder.Build returns; transfer says whether the handle is adopted or borrowed.
        /// </summary>
        internal ZentezaSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings']/method[@name='getAndroidIdOptOut' and count(parameter)=0]"
        public unsafe bool AndroidIdOptOut
        {
            [global::Android.Runtime.Register("getAndroidIdOptOut", "()Z", "")]
            get
            {
                // Calls the Java getter with no arguments, hence null. The ()Z suffix declares a
                // boolean return, which comes back as a C# bool.
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("getAndroidIdOptOut.()Z", this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings']/method[@name='getBannerRefreshDisabled' and count(parameter)=0]"
        public unsafe bool BannerRefreshDisabled
        {
            [global::Android.Runtime.Register("getBannerRefreshDisabled", "()Z", "")]
            get
            {
                // The flag is read from Java on each access and is not cached on the managed side.
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("getBannerRefreshDisabled.()Z", this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings']/method[@name='getMaximumStorageForCleverCache' and count(parameter)=0]"
        public unsafe long MaximumStorageForCleverCache
        {
            [global::Android.Runtime.Register("getMaximumStorageForCleverCache", "()J", "")]
            get
            {
                // ()J marks a long return, so the 64-bit value passes through unchanged as a C#
                // long.
                return _members.InstanceMethods.InvokeAbstractInt64Method("getMaximumStorageForCleverCache.()J", this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings']/method[@name='getMinimumSpaceForAd' and count(parameter)=0]"
        public unsafe long MinimumSpaceForAd
        {
            [global::Android.Runtime.Register("getMinimumSpaceForAd", "()J", "")]
            get
            {
                // Read fresh from the Java object on every call, with no arguments.
                return _members.InstanceMethods.InvokeAbstractInt64Method("getMinimumSpaceForAd.()J", this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings']/method[@name='getMinimumSpaceForInit' and count(parameter)=0]"
        public unsafe long MinimumSpaceForInit
        {
            [global::Android.Runtime.Register("getMinimumSpaceForInit", "()J", "")]
            get
            {
                // Works like the other two long getters: no arguments, and the long result is
                // returned as is.
                return _members.InstanceMethods.InvokeAbstractInt64Method("getMinimumSpaceForInit.()J", this, null);
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings$Builder']"
        [global::Android.Runtime.Register("com/zenteza/warren/ZentezaSettings$Builder", DoNotGenerateAcw = true)]
        public class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// This is a separate lookup table for the nested Java class ZentezaSettings$Builder,
            /// whose methods differ from the outer class's.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/ZentezaSettings$Builder", typeof(Builder));

            internal static new IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            protected override IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps a Java builder that already exists, for example the one a chained setter
            /// returns.
            /// </summary>
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaSettings$Builder']/constructor[@name='ZentezaSettings$Builder' and count(parameter)=0]"
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Builder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns early when a handle is already bound, so no second Java builder is
                // created.
                if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
                    return;

                // Creates the Java builder through its no-argument constructor. Passing the
                // runtime type lets a managed subclass be created as its own Java type.
                global::Java.Interop.JniObjectReference __r = ((global::Java.Interop.JniPeerMembers.JniInstanceMethods) _members.InstanceMethods).StartCreateInstance("()V", ((object) this).GetType(), null);
                // This peer takes ownership of the new object's local reference, and
                // FinishCreateInstance then completes construction with the same signature.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                ((global::Java.Interop.JniPeerMembers.JniInstanceMethods) _members.InstanceMethods).FinishCreateInstance("()V", (global::Java.Interop.IJavaPeerable) this, null);
            }

            /// <summary>
            /// Holds the delegate for build once it has been made, so later lookups reuse it.
            /// </summary>
            static global::System.Delegate cb_build;
#pragma warning disable 0169
            /// <summary>
            /// The Register attribute on Build names this handler, and the runtime calls it to get
            /// the native callback for build. The first call creates the delegate and later calls
            /// return the cached one.
            /// </summary>
            static Delegate GetBuildHandler()
            {
                if (cb_build == null)
                    cb_build = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_Build);
                return cb_build;
            }

            /// <summary>
            /// Entry point when Java calls build on an object backed by a managed peer.
            /// native__this is only borrowed, hence DoNotTransfer, and the virtual Build call runs
            /// any managed override. The result becomes a new local reference returned to Java.
            /// </summary>
            static IntPtr n_Build(IntPtr jnienv, IntPtr native__this)
            {
                return JNIEnv.ToLocalJniHandle((global::Com.Zenteza.Warren.ZentezaSettings) global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Build());
            }
#pragma warning restore 0169

            /// <summary>
            /// The third Register argument names GetBuildHandler, which supplies the native
            /// callback for this method.
            /// </summary>
            [global::Android.Runtime.Register("build", "()Lcom/zenteza/warren/ZentezaSettings;", "GetBuildHandler")]
            public virtual unsafe global::Com.Zenteza.Warren.ZentezaSettings Build()
            {
                // Calls the Java build method virtually and wraps the returned local reference as
                // a ZentezaSettings, which takes ownership of the reference.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings>(_members.InstanceMethods.InvokeVirtualObjectMethod("build.()Lcom/zenteza/warren/ZentezaSettings;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Cached delegate for disableBannerRefresh, filled on the first request.
            /// </summary>
            static global::System.Delegate cb_disableBannerRefresh;
#pragma warning disable 0169
            static Delegate GetDisableBannerRefreshHandler()
            {
                if (cb_disableBannerRefresh == null)
                    cb_disableBannerRefresh = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_DisableBannerRefresh);
                return cb_disableBannerRefresh;
            }

            /// <summary>
            /// Follows the same pattern as build: it borrows the this reference, makes a virtual
            /// managed call and hands a fresh local reference back to Java.
            /// </summary>
            static IntPtr n_DisableBannerRefresh(IntPtr jnienv, IntPtr native__this)
            {
                return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisableBannerRefresh());
            }
#pragma warning restore 0169

            [global::Android.Runtime.Register("disableBannerRefresh", "()Lcom/zenteza/warren/ZentezaSettings$Builder;", "GetDisableBannerRefreshHandler")]
            public virtual unsafe global::Com.Zenteza.Warren.ZentezaSettings.Builder DisableBannerRefresh()
            {
                // Invokes the Java method with no arguments and wraps the Builder it returns, and
                // chaining continues on that returned value.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod("disableBannerRefresh.()Lcom/zenteza/warren/ZentezaSettings$Builder;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Cached delegate for setAndroidIdOptOut, created once by the handler below.
            /// </summary>
            static global::System.Delegate cb_setAndroidIdOptOut_Z;
#pragma warning disable 0169
            static Delegate GetSetAndroidIdOptOut_ZHandler()
            {
                if (cb_setAndroidIdOptOut_Z == null)
                    cb_setAndroidIdOptOut_Z = JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_L) n_SetAndroidIdOptOut_Z);
                return cb_setAndroidIdOptOut_Z;
            }

            /// <summary>
            /// The Java boolean arrives as a C# bool and is passed unchanged to the virtual managed
            /// method.
            /// </summary>
            static IntPtr n_SetAndroidIdOptOut_Z(IntPtr jnienv, IntPtr native__this, bool disabled)
            {
                return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetAndroidIdOptOut(disabled));
            }
#pragma warning restore 0169

            [global::Android.Runtime.Register("setAndroidIdOptOut", "(Z)Lcom/zenteza/warren/ZentezaSettings$Builder;", "GetSetAndroidIdOptOut_ZHandler")]
            public virtual unsafe global::Com.Zenteza.Warren.ZentezaSettings.Builder SetAndroidIdOptOut(bool disabled)
            {
                // The (Z) part declares one boolean argument and the return type is Builder, and
                // both have to match the Java method exactly for the lookup to succeed.
                const string __id = "setAndroidIdOptOut.(Z)Lcom/zenteza/warren/ZentezaSettings$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // The single argument goes into a one-slot stack array that lives only for the
                // duration of this call.
                __args[0] = new JniArgumentValue(disabled);
                // The returned local reference is wrapped as a Builder, with ownership given to
                // GetObject.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Delegate cache for this setter. Its delegate type differs from the one for build
            /// because the callback takes an extra long argument.
            /// </summary>
            static global::System.Delegate cb_setMaximumStorageForCleverCache_J;
#pragma warning disable 0169
            static Delegate GetSetMaximumStorageForCleverCache_JHandler()
            {
                if (cb_setMaximumStorageForCleverCache_J == null)
                    cb_setMaximumStorageForCleverCache_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPJ_L) n_SetMaximumStorageForCleverCache_J);
                return cb_setMaximumStorageForCleverCache_J;
            }

            /// <summary>
            /// The long value comes from Java unchanged and is passed on to the managed setter, so
            /// an override sees it as given.
            /// </summary>
            static IntPtr n_SetMaximumStorageForCleverCache_J(IntPtr jnienv, IntPtr native__this, long maximumStorageForCleverCache)
            {
                return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetMaximumStorageForCleverCache(maximumStorageForCleverCache));
            }
#pragma warning restore 0169

            [global::Android.Runtime.Register("setMaximumStorageForCleverCache", "(J)Lcom/zenteza/warren/ZentezaSettings$Builder;", "GetSetMaximumStorageForCleverCache_JHandler")]
            public virtual unsafe global::Com.Zenteza.Warren.ZentezaSettings.Builder SetMaximumStorageForCleverCache(long maximumStorageForCleverCache)
            {
                // (J) declares one long argument. No range or sign check happens on this side, so
                // any value, including zero or a negative one, reaches Java as given.
                const string __id = "setMaximumStorageForCleverCache.(J)Lcom/zenteza/warren/ZentezaSettings$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(maximumStorageForCleverCache);
                // Wraps the Builder local reference that Java returns, with ownership transferred
                // to GetObject.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            static global::System.Delegate cb_setMinimumSpaceForAd_J;
#pragma warning disable 0169
            static Delegate GetSetMinimumSpaceForAd_JHandler()
            {
                if (cb_setMinimumSpaceForAd_J == null)
                    cb_setMinimumSpaceForAd_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPJ_L) n_SetMinimumSpaceForAd_J);
                return cb_setMinimumSpaceForAd_J;
            }

            /// <summary>
            /// Forwards the long from Java to the virtual setter and returns the resulting Builder
            /// as a new local reference.
            /// </summary>
            static IntPtr n_SetMinimumSpaceForAd_J(IntPtr jnienv, IntPtr native__this, long minimumSpaceForAd)
            {
                return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetMinimumSpaceForAd(minimumSpaceForAd));
            }
#pragma warning restore 0169

            [global::Android.Runtime.Register("setMinimumSpaceForAd", "(J)Lcom/zenteza/warren/ZentezaSettings$Builder;", "GetSetMinimumSpaceForAd_JHandler")]
            public virtual unsafe global::Com.Zenteza.Warren.ZentezaSettings.Builder SetMinimumSpaceForAd(long minimumSpaceForAd)
            {
                // The signature has to match the Java method exactly: one long argument and a
                // Builder return.
                const string __id = "setMinimumSpaceForAd.(J)Lcom/zenteza/warren/ZentezaSettings$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(minimumSpaceForAd);
                // Calls the Java method virtually and wraps the returned builder, taking ownership
                // of its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            static global::System.Delegate cb_setMinimumSpaceForInit_J;
#pragma warning disable 0169
            static Delegate GetSetMinimumSpaceForInit_JHandler()
            {
                if (cb_setMinimumSpaceForInit_J == null)
                    cb_setMinimumSpaceForInit_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPJ_L) n_SetMinimumSpaceForInit_J);
                return cb_setMinimumSpaceForInit_J;
            }

            /// <summary>
            /// Same bridge as the other long setters: the this reference is borrowed, the value is
            /// forwarded and the result is returned to Java as a local reference.
            /// </summary>
            static IntPtr n_SetMinimumSpaceForInit_J(IntPtr jnienv, IntPtr native__this, long minimumSpaceForInit)
            {
                return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetMinimumSpaceForInit(minimumSpaceForInit));
            }
#pragma warning restore 0169

            [global::Android.Runtime.Register("setMinimumSpaceForInit", "(J)Lcom/zenteza/warren/ZentezaSettings$Builder;", "GetSetMinimumSpaceForInit_JHandler")]
            public virtual unsafe global::Com.Zenteza.Warren.ZentezaSettings.Builder SetMinimumSpaceForInit(long minimumSpaceForInit)
            {
                // One long argument, declared by (J), and a Builder return, as in the other
                // setters.
                const string __id = "setMinimumSpaceForInit.(J)Lcom/zenteza/warren/ZentezaSettings$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(minimumSpaceForInit);
                // Returns the Builder that the Java method produced, which the next chained call
                // or Build is made on.
                return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaSettings.Builder>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

        }
    }
}
