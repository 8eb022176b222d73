using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Unity
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']"
	[Register ("com/telrania/sdk/unity/NorneniaUnityPluginListener", "", "Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker")]
	public interface INorneniaUnityPluginListener : global::Com.Telrania.Sdk.Common.Proguard.IKeep
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onClicked' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("onClicked", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnClicked_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnClicked (string p0, string p1, string p2, string p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onClosed' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean']]"
		[Register ("onClosed", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Z)V", "GetOnClosed_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZHandler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnClosed (string p0, string p1, string p2, string p3, bool p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onFailedToShow' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("onFailedToShow", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnFailedToShow_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnFailedToShow (string p0, string p1, string p2, string p3, string p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onImpression' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("onImpression", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnImpression_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnImpression (string p0, string p1, string p2, string p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onOpened' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("onOpened", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnOpened_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnOpened (string p0, string p1, string p2, string p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onRewardedVideoCompleted' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("onRewardedVideoCompleted", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnRewardedVideoCompleted (string p0, string p1, string p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.unity']/interface[@name='NorneniaUnityPluginListener']/method[@name='onStatusChange' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("onStatusChange", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnStatusChange_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Telrania.Sdk.Unity.INorneniaUnityPluginListenerInvoker, nornenia_binding")]
		void OnStatusChange (string p0, string p1, string p2, string p3);
	}
}
