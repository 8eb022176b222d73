// Stand-in for the mediation SDK's entry point (Java com.telrania.sdk.mediation.Nornenia), which 120's binding lacks:
// a binding of the calls 134's AndroidOctopusService makes, each reaching the SDK's Java side (the Java host stand-in,
// see NorneniaStandIn) through JNI, as the generated bindings do.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/Nornenia", DoNotGenerateAcw = true)]
    public partial class Nornenia : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/Nornenia", typeof(Nornenia));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Nornenia(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static unsafe string NorneniaSdkVersion
        {
            [Register("getNorneniaSdkVersion", "()Ljava/lang/String;", "")]
            get
            {
                var __rm = _members.StaticMethods.InvokeObjectMethod("getNorneniaSdkVersion.()Ljava/lang/String;", null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public static unsafe string ServerCallbackData
        {
            [Register("getServerCallbackData", "()Ljava/lang/String;", "")]
            get
            {
                var __rm = _members.StaticMethods.InvokeObjectMethod("getServerCallbackData.()Ljava/lang/String;", null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setServerCallbackData", "(Ljava/lang/String;)V", "")]
            set
            {
                var native_value = JNIEnv.NewString(value);
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.StaticMethods.InvokeVoidMethod("setServerCallbackData.(Ljava/lang/String;)V", __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("init", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/Nornenia$PrivacyConsent;)V", "")]
        public static unsafe void Init(global::Android.App.Activity activity, string appId, string userId, PrivacyConsent consent)
        {
            var native_appId = JNIEnv.NewString(appId);
            var native_userId = JNIEnv.NewString(userId);
            try
            {
                var __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(activity == null ? IntPtr.Zero : ((global::Java.Lang.Object)activity).Handle);
                __args[1] = new JniArgumentValue(native_appId);
                __args[2] = new JniArgumentValue(native_userId);
                __args[3] = new JniArgumentValue(consent == null ? IntPtr.Zero : ((global::Java.Lang.Object)consent).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/Nornenia$PrivacyConsent;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_appId);
                JNIEnv.DeleteLocalRef(native_userId);
                GC.KeepAlive(activity);
                GC.KeepAlive(consent);
            }
        }

        [Register("addAdsManagerListener", "(Lcom/telrania/sdk/mediation/AdsListener;)V", "")]
        public static unsafe void AddAdsManagerListener(IAdsListener listener)
        {
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((global::Java.Lang.Object)listener).Handle);
                _members.StaticMethods.InvokeVoidMethod("addAdsManagerListener.(Lcom/telrania/sdk/mediation/AdsListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(listener);
            }
        }

        [Register("showRewardedVideo", "(Ljava/lang/String;)V", "")]
        public static unsafe void ShowRewardedVideo(string placementName)
        {
            var native_placementName = JNIEnv.NewString(placementName);
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_placementName);
                _members.StaticMethods.InvokeVoidMethod("showRewardedVideo.(Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_placementName);
            }
        }

        [Register("isLoaded", "(Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;)Z", "")]
        public static unsafe bool IsLoaded(AdType adType, string placementName)
        {
            var native_placementName = JNIEnv.NewString(placementName);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(adType == null ? IntPtr.Zero : ((global::Java.Lang.Object)adType).Handle);
                __args[1] = new JniArgumentValue(native_placementName);
                return _members.StaticMethods.InvokeBooleanMethod("isLoaded.(Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;)Z", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_placementName);
                GC.KeepAlive(adType);
            }
        }

        [Register("setCustomProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SetCustomProperty(string key, string value)
        {
            var native_key = JNIEnv.NewString(key);
            var native_value = JNIEnv.NewString(value);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_key);
                __args[1] = new JniArgumentValue(native_value);
                _members.StaticMethods.InvokeVoidMethod("setCustomProperty.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_key);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        [Register("setPrivacyConsent", "(Lcom/telrania/sdk/mediation/Nornenia$PrivacyConsent;)V", "")]
        public static unsafe void SetPrivacyConsent(PrivacyConsent consent)
        {
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(consent == null ? IntPtr.Zero : ((global::Java.Lang.Object)consent).Handle);
                _members.StaticMethods.InvokeVoidMethod("setPrivacyConsent.(Lcom/telrania/sdk/mediation/Nornenia$PrivacyConsent;)V", __args);
            }
            finally
            {
                GC.KeepAlive(consent);
            }
        }

        [Register("com/telrania/sdk/mediation/Nornenia$PrivacyConsent", DoNotGenerateAcw = true)]
        public sealed partial class PrivacyConsent : global::Java.Lang.Enum
        {
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/Nornenia$PrivacyConsent", typeof(PrivacyConsent));

            public override JniPeerMembers JniPeerMembers => _members;

            internal PrivacyConsent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register("RESTRICTED")]
            public static PrivacyConsent Restricted
            {
                get
                {
                    var __rm = _members.StaticFields.GetObjectValue("RESTRICTED.Lcom/telrania/sdk/mediation/Nornenia$PrivacyConsent;");
                    return global::Java.Lang.Object.GetObject<PrivacyConsent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("NON_RESTRICTED")]
            public static PrivacyConsent NonRestricted
            {
                get
                {
                    var __rm = _members.StaticFields.GetObjectValue("NON_RESTRICTED.Lcom/telrania/sdk/mediation/Nornenia$PrivacyConsent;");
                    return global::Java.Lang.Object.GetObject<PrivacyConsent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
