using System;

using Android.Runtime;

namespace Com.Telrania.Sdk.Mediation
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']"
    [Register("com/telrania/sdk/mediation/AdsListener", "", "Com.Telrania.Sdk.Mediation.IAdsListenerInvoker")]
    public unsafe partial interface IAdsListener : global::Com.Telrania.Sdk.Common.Proguard.IKeep
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onClicked' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
        [Register("onClicked", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", "GetOnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnClicked(string placementName, AdType adType, string providerName, string trackingId);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onClosed' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean']]"
        [Register("onClosed", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Z)V", "GetOnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ZHandler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnClosed(string placementName, AdType adType, string providerName, string trackingId, bool isComplete);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onFailedToShow' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='com.telrania.sdk.mediation.AdError']]"
        [Register("onFailedToShow", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_Handler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnFailedToShow(string placementName, AdType adType, string providerName, string trackingId, AdError error);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onImpression' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
        [Register("onImpression", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", "GetOnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnImpression(string placementName, AdType adType, string providerName, string trackingId);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onOpened' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
        [Register("onOpened", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V", "GetOnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnOpened(string placementName, AdType adType, string providerName, string trackingId);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onRewardedVideoCompleted' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [Register("onRewardedVideoCompleted", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnRewardedVideoCompleted(string placementName, string providerName, string trackingId);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdsListener']/method[@name='onStateChanged' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.sdk.mediation.AdType'] and parameter[3][@type='com.telrania.sdk.mediation.AdState'] and parameter[4][@type='java.lang.String']]"
        [Register("onStateChanged", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Lcom/telrania/sdk/mediation/AdState;Ljava/lang/String;)V", "GetOnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_Handler:Com.Telrania.Sdk.Mediation.IAdsListenerInvoker, nornenia_binding")]
        void OnStateChanged(string placementName, AdType adType, AdState state, string trackingId);
    }
}
