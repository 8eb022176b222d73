using System;
using Android.Runtime;

namespace Com.Zenteza.Warren.UI.Contract {
	/// <summary>
	/// <para>Base interface for 3 type of ads transmission (html and regular webview ads)</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>Base interface for 3 type of ads transmission (html and regular webview ads)</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']"
	[Register ("com/zenteza/warren/ui/contract/AdContract$AdvertisementPresenter", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.zenteza.warren.ui.contract.AdContract.AdView"})]
	public partial interface IAdContractAdvertisementPresenter : global::JavascriptBridge.IMraidHandler {

		/// <summary>
		/// <para>Attaches an ad view to the presenter and ad model data that was set previously</para>
		/// </summary>
		/// <param name="view">the ad view to be attached</param>
		/// <param name="state">the last ad state</param>
		/// <remarks>
		///   <para>Attaches an ad view to the presenter and ad model data that was set previously</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='attach' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='com.zenteza.warren.ui.state.OptionsState']]"
		[Register ("attach", "(Lcom/zenteza/warren/ui/contract/AdContract$AdView;Lcom/zenteza/warren/ui/state/OptionsState;)V", "GetAttach_Lcom_zenteza_warren_ui_contract_AdContract_AdView_Lcom_zenteza_warren_ui_state_OptionsState_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void Attach (global::Java.Lang.Object p0, global::Com.Zenteza.Warren.UI.State.IOptionsState p1);

		/// <summary>
		/// <para>Detaches an ad view from the presenter</para>
		/// </summary>
		/// <param name="finishWhenDetached">Describes if the activity finishes when the detach is finished</param>
		/// <remarks>
		///   <para>Detaches an ad view from the presenter</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='detach' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("detach", "(I)V", "GetDetach_IHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void Detach (int p0);

		/// <summary>
		/// <para>Generate a save state with the parameters from the options </para>
		/// </summary>
		/// <param name="state">the save bundle</param>
		/// <remarks>
		///   <para>Generate a save state with the parameters from the options </para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='generateSaveState' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ui.state.OptionsState']]"
		[Register ("generateSaveState", "(Lcom/zenteza/warren/ui/state/OptionsState;)V", "GetGenerateSaveState_Lcom_zenteza_warren_ui_state_OptionsState_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void GenerateSaveState (global::Com.Zenteza.Warren.UI.State.IOptionsState p0);

		/// <summary>
		/// <para>Called when the back button is pressed</para>
		/// </summary>
		/// <returns>whether or the back button was intercepted</returns>
		/// <remarks>
		///   <para>Called when the back button is pressed</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='handleExit' and count(parameter)=0]"
		[Register ("handleExit", "()Z", "GetHandleExitHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		bool HandleExit ();

		/// <summary>
		/// <para>Called when the view did a configuration change</para>
		/// </summary>
		/// <remarks>
		///   <para>Called when the view did a configuration change</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='onViewConfigurationChanged' and count(parameter)=0]"
		[Register ("onViewConfigurationChanged", "()V", "GetOnViewConfigurationChangedHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void OnViewConfigurationChanged ();

		/// <summary>
		/// <para>Restores the presenter from an options state (used when fast os switching happens)</para>
		/// </summary>
		/// <param name="state">the save options state</param>
		/// <remarks>
		///   <para>Restores the presenter from an options state (used when fast os switching happens)</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='restoreFromSave' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ui.state.OptionsState']]"
		[Register ("restoreFromSave", "(Lcom/zenteza/warren/ui/state/OptionsState;)V", "GetRestoreFromSave_Lcom_zenteza_warren_ui_state_OptionsState_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void RestoreFromSave (global::Com.Zenteza.Warren.UI.State.IOptionsState p0);

		/// <summary>
		/// <para>Adds an event listener</para>
		/// </summary>
		/// <param name="listener">the event listener that will get notified about ad events</param>
		/// <remarks>
		///   <para>Adds an event listener</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='setEventListener' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ui.contract.AdContract.AdvertisementPresenter.EventListener']]"
		[Register ("setEventListener", "(Lcom/zenteza/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener;)V", "GetSetEventListener_Lcom_zenteza_warren_ui_contract_AdContract_AdvertisementPresenter_EventListener_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void SetEventListener (global::Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListener p0);

		/// <summary>
		/// <para>Callled when the presentation should be started</para>
		/// </summary>
		/// <remarks>
		///   <para>Callled when the presentation should be started</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='start' and count(parameter)=0]"
		[Register ("start", "()V", "GetStartHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void Start ();

		/// <summary>
		/// <para>Stops the presentation </para>
		/// </summary>
		/// <param name="finishWhenStopped">the flag to determine whether the ad process finishes or not</param>
		/// <remarks>
		///   <para>Stops the presentation </para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='stop' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("stop", "(I)V", "GetStop_IHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, lorlabex")]
		void Stop (int p0);
	}

	/// <summary>
	/// <para>Listen to events that are happening for that specific ad</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>Listen to events that are happening for that specific ad</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter.EventListener']"
	[Register ("com/zenteza/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener", DoNotGenerateAcw=true)]
	public partial interface IAdContractAdvertisementPresenterEventListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// <para>On any error occuring this method will be called with the appropiate exception</para>
		/// </summary>
		/// <param name="exception">the zenteza exception thrown</param>
		/// <remarks>
		///   <para>On any error occuring this method will be called with the appropiate exception</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter.EventListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.zenteza.warren.error.ZentezaException'] and parameter[2][@type='java.lang.String']]"
		[Register ("onError", "(Lcom/zenteza/warren/error/ZentezaException;Ljava/lang/String;)V", "GetOnError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListenerInvoker, lorlabex")]
		void OnError (global::Com.Zenteza.Warren.Error.ZentezaException p0, string p1);

		/// <summary>
		/// <para>External Url mechanism when using the window.open
		/// Used in MRAID mechanism</para>
		/// </summary>
		/// <param name="successUrl">the url loaded if the call is successful</param>
		/// <param name="failedUrl">the url loaded if the call fails</param>
		/// <param name="placementRefId">the placement id to call the external url</param>
		/// <remarks>
		///   <para>External Url mechanism when using the window.open
		///  Used in MRAID mechanism</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter.EventListener']/method[@name='onNext' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("onNext", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListenerInvoker, lorlabex")]
		void OnNext (string p0, string p1, string p2);
	}
}
