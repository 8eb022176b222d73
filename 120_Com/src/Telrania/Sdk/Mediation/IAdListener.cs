using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']"
	[Register ("com/telrania/sdk/mediation/AdListener", "", "Com.Telrania.Sdk.Mediation.IAdListenerInvoker")]
	public interface IAdListener : global::Com.Telrania.Sdk.Common.Proguard.IKeepMethods
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onClicked' and count(parameter)=0]"
		[Register ("onClicked", "()V", "GetOnClickedHandler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnClicked ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onClosed' and count(parameter)=0]"
		[Register ("onClosed", "()V", "GetOnClosedHandler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnClosed ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onFailedToLoad' and count(parameter)=1 and parameter[1][@type='com.telrania.sdk.mediation.AdError']]"
		[Register ("onFailedToLoad", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnFailedToLoad (global::Com.Telrania.Sdk.Mediation.AdError p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onFailedToShow' and count(parameter)=1 and parameter[1][@type='com.telrania.sdk.mediation.AdError']]"
		[Register ("onFailedToShow", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnFailedToShow (global::Com.Telrania.Sdk.Mediation.AdError p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onImpression' and count(parameter)=0]"
		[Register ("onImpression", "()V", "GetOnImpressionHandler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnImpression ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onLoaded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onLoaded", "(Ljava/lang/String;)V", "GetOnLoaded_Ljava_lang_String_Handler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnLoaded (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onNoLongerAvailable' and count(parameter)=0]"
		[Register ("onNoLongerAvailable", "()V", "GetOnNoLongerAvailableHandler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnNoLongerAvailable ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onOpened' and count(parameter)=0]"
		[Register ("onOpened", "()V", "GetOnOpenedHandler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnOpened ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/interface[@name='AdListener']/method[@name='onRewardedVideoCompleted' and count(parameter)=1 and parameter[1][@type='com.telrania.sdk.mediation.Reward']]"
		[Register ("onRewardedVideoCompleted", "(Lcom/telrania/sdk/mediation/Reward;)V", "GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler:Com.Telrania.Sdk.Mediation.IAdListenerInvoker, nornenia_binding")]
		void OnRewardedVideoCompleted (global::Com.Telrania.Sdk.Mediation.Reward p0);
	}
}
