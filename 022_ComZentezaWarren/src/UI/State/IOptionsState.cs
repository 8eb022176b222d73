using System;
using Android.Runtime;

namespace Com.Zenteza.Warren.UI.State {
	/// <summary>
	/// <para>This interface abstracts away the implementations of what each system does to handle the save state 
	/// The library supports Bundles (android) or NSData (iOS)
	/// the important part about this interface is the reason why it is needed.
	/// Saving large objects inside the Bundles will cause crashes when it reaches 1MB</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>This interface abstracts away the implementations of what each system does to handle the save state 
	///  The library supports Bundles (android) or NSData (iOS)
	///  the important part about this interface is the reason why it is needed.
	///  Saving large objects inside the Bundles will cause crashes when it reaches 1MB</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']"
	[Register ("com/zenteza/warren/ui/state/OptionsState", DoNotGenerateAcw=true)]
	public partial interface IOptionsState : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']/method[@name='getBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getBoolean", "(Ljava/lang/String;Z)Z", "GetGetBoolean_Ljava_lang_String_ZHandler:Com.Zenteza.Warren.UI.State.IOptionsStateInvoker, lorlabex")]
		bool GetBoolean (string p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']/method[@name='getInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getInt", "(Ljava/lang/String;I)Ljava/lang/Integer;", "GetGetInt_Ljava_lang_String_IHandler:Com.Zenteza.Warren.UI.State.IOptionsStateInvoker, lorlabex")]
		global::Java.Lang.Integer GetInt (string p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.State.IOptionsStateInvoker, lorlabex")]
		string GetString (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("put", "(Ljava/lang/String;Z)V", "GetPut_Ljava_lang_String_ZHandler:Com.Zenteza.Warren.UI.State.IOptionsStateInvoker, lorlabex")]
		void Put (string p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("put", "(Ljava/lang/String;I)V", "GetPut_Ljava_lang_String_IHandler:Com.Zenteza.Warren.UI.State.IOptionsStateInvoker, lorlabex")]
		void Put (string p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.state']/interface[@name='OptionsState']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("put", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPut_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.State.IOptionsStateInvoker, lorlabex")]
		void Put (string p0, string p1);
	}
}
